// Stand-in for Adventure Creator, not the framework itself: actions and the action lists that run
// them, written from what the game's custom actions call. A list runs its actions in order over
// the engine stand-in's frames; after each pause an action returns, it runs it again while the
// action is still running.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AC
{
    public enum ActionCategory
    {
        Character,
        Object,
        Dialogue,
        ThirdParty
    }

    public class ActionParameter
    {
        public int ID;
        public string stringValue;
        public Object objectValue;

        public void SetValue(string value)
        {
            stringValue = value;
        }
    }

    public class Action : ScriptableObject
    {
        public string title;
        public string description;
        public ActionCategory category;
        public bool isDisplayed;
        public bool isRunning;
        public bool willWait;
        public float defaultPauseTime = 0.1f;

        /// <summary>Does the action's work; a pause above 0 asks to be run again after it.</summary>
        public virtual float Run()
        {
            return 0f;
        }

        /// <summary>Ends the action at once, as when a cutscene is skipped.</summary>
        public virtual void Skip()
        {
            isRunning = false;
        }

        public virtual void AssignValues(List<ActionParameter> parameters)
        {
        }

        static Object Resolve(List<ActionParameter> parameters, int parameterID, int constantID)
        {
            if (parameterID >= 0)
            {
                ActionParameter parameter = parameters == null ? null : parameters.Find(p => p.ID == parameterID);
                return parameter == null ? null : parameter.objectValue;
            }
            if (constantID != 0)
                return FindObjectsOfType<ConstantID>().FirstOrDefault(c => c.constantID == constantID);
            return null;
        }

        /// <summary>The parameter's object when parameterID is set, else the one with that constant ID, else the field.</summary>
        protected T AssignFile<T>(List<ActionParameter> parameters, int parameterID, int constantID, T field) where T : Component
        {
            Object found = Resolve(parameters, parameterID, constantID);
            if (parameterID < 0 && constantID == 0)
                return field;
            return found is T t ? t : found is GameObject g ? g.GetComponent<T>() : found is Component c ? c.GetComponent<T>() : null;
        }

        protected GameObject AssignFile(List<ActionParameter> parameters, int parameterID, int constantID, GameObject field)
        {
            Object found = Resolve(parameters, parameterID, constantID);
            if (parameterID < 0 && constantID == 0)
                return field;
            return found is Component c ? c.gameObject : found as GameObject;
        }
    }

    public class ActionCheck : Action
    {
        /// <summary>A true condition lets the list go on; a false one ends it.</summary>
        public virtual bool CheckCondition()
        {
            return false;
        }
    }

    /// <summary>A spoken line: it raises EventManager.OnStartSpeech, stays a moment, then ends.</summary>
    public class ActionSpeech : Action
    {
        public Char speaker;
        public string messageText;
        public int lineID;

        public override float Run()
        {
            if (!isRunning)
            {
                isRunning = true;
                EventManager.RaiseStartSpeech(speaker, messageText, lineID);
                return 1f;
            }
            isRunning = false;
            return 0f;
        }
    }

    public class ActionList : MonoBehaviour
    {
        internal static readonly List<ActionList> running = new List<ActionList>();

        public List<Action> actions = new List<Action>();
        public List<ActionParameter> parameters = new List<ActionParameter>();

        internal ActionListAsset source;
        Action current;
        int runs;

        public bool IsRunning()
        {
            return running.Contains(this);
        }

        public void Interact()
        {
            Interact(0, true);
        }

        public void Interact(int index, bool addToSkipQueue)
        {
            Stop();
            running.Add(this);
            StartCoroutine(Process(index, ++runs));
        }

        /// <summary>Stops the list where it is; a running copy of an asset goes away.</summary>
        internal void Kill()
        {
            if (!running.Contains(this))
                return;
            Stop();
            if (source != null)
                Destroy(gameObject);
        }

        void Stop()
        {
            running.Remove(this);
            runs++;
            StopAllCoroutines();
            if (current != null)
                current.isRunning = false;
            current = null;
        }

        void OnDisable()
        {
            Stop();
        }

        internal void Skip()
        {
            if (current != null)
                current.Skip();
            Kill();
        }

        IEnumerator Process(int index, int run)
        {
            for (int i = index; i < actions.Count; i++)
            {
                Action action = current = actions[i];
                action.isRunning = false;
                action.AssignValues(parameters);
                float pause = action.Run();
                while (run == runs && pause > 0f && action.isRunning)
                {
                    yield return new WaitForSeconds(pause);
                    pause = action.isRunning ? action.Run() : 0f;
                }
                // An action may have stopped this list, or started it again, while it ran.
                if (run != runs || action is ActionCheck check && !check.CheckCondition())
                    break;
            }
            if (run == runs)
            {
                current = null;
                Kill();
            }
        }
    }

    public class ActionListAsset : ScriptableObject
    {
        public List<Action> actions = new List<Action>();
        public List<ActionParameter> parameters = new List<ActionParameter>();

        public void Interact()
        {
            Run(0);
        }

        /// <summary>Runs the asset's actions in a list of their own, made in the current scene.</summary>
        internal void Run(int index)
        {
            ActionList list = new GameObject(name + " (running)").AddComponent<ActionList>();
            list.actions = actions;
            list.parameters = parameters;
            list.source = this;
            list.Interact(index, false);
        }
    }

    public static class AdvGame
    {
        public static void RunActionListAsset(ActionListAsset actionListAsset, int startingIndex, bool addToSkipQueue)
        {
            actionListAsset.Run(startingIndex);
        }
    }

    public class ActionListManager
    {
        public void KillAllLists()
        {
            ActionList.running.ToList().ForEach(list => list.Kill());
        }

        /// <summary>Skips the running action of every running list and ends the lists.</summary>
        public void EndCutscene()
        {
            ActionList.running.ToList().ForEach(list => list.Skip());
        }
    }

    public class ActionListAssetManager
    {
        /// <summary>Ends the running copies of the asset, except the given list.</summary>
        public void EndAssetList(ActionListAsset asset, ActionList except)
        {
            ActionList.running.Where(list => list.source == asset && list != except).ToList().ForEach(list => list.Kill());
        }
    }
}
