// Stand-in for Adventure Creator, not the framework itself: KickStarter and the managers that the
// game's scripts reach through it, written from those callers. The host sets KickStarter's parts
// and the menus (PlayerMenus.menus); KickStarter.Reset() sets them back.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AC
{
    public static class KickStarter
    {
        public static Player player;
        public static Dialog dialog;
        public static StateHandler stateHandler;
        public static SceneChanger sceneChanger;
        public static SaveSystem saveSystem;
        public static ActionListManager actionListManager;
        public static ActionListAssetManager actionListAssetManager;
        public static VariablesManager variablesManager;
        public static RuntimeLanguages runtimeLanguages;
        public static MainCamera mainCamera;

        public static void Reset()
        {
            player = null;
            dialog = null;
            stateHandler = null;
            sceneChanger = null;
            saveSystem = null;
            actionListManager = null;
            actionListAssetManager = null;
            variablesManager = null;
            runtimeLanguages = null;
            mainCamera = null;
            ActionList.running.Clear();
            PlayerMenus.menus.Clear();
            Options.SetLanguage(0);
            LocalVariables.values.Clear();
            GlobalVariables.values.Clear();
            EventManager.Reset();
        }
    }

    /// <summary>A menu shows its canvas' object while it is on.</summary>
    public class Menu : ScriptableObject
    {
        public Canvas canvas;
        bool isOn;

        /// <summary>False when the menu was on already.</summary>
        public bool TurnOn(bool doFade)
        {
            if (isOn)
                return false;
            isOn = true;
            if (canvas)
                canvas.gameObject.SetActive(true);
            return true;
        }

        public void TurnOff(bool doFade)
        {
            isOn = false;
            if (canvas)
                canvas.gameObject.SetActive(false);
        }

        public bool IsEnabled()
        {
            return isOn;
        }
    }

    public static class PlayerMenus
    {
        public static readonly List<Menu> menus = new List<Menu>();

        public static Menu GetMenuWithName(string menuName)
        {
            return menus.Find(m => m.name == menuName);
        }
    }

    public class RuntimeLanguages
    {
        /// <summary>The language names; the first is "Original".</summary>
        public List<string> Languages = new List<string> { "Original" };
    }

    public static class Options
    {
        static int language;

        public static int GetLanguage()
        {
            return language;
        }

        public static void SetLanguage(int index)
        {
            language = index;
        }

        public static string GetLanguageName()
        {
            return KickStarter.runtimeLanguages.Languages[language];
        }
    }

    public class SceneInfo
    {
        public string name;
        public int number;

        /// <summary>The current scene.</summary>
        public SceneInfo() : this(SceneManager.GetActiveScene().name, -1)
        {
        }

        public SceneInfo(string name, int number)
        {
            this.name = name;
            this.number = number;
        }
    }

    public class SceneChanger
    {
        /// <summary>Loads the scene through the engine; the current one again only when forced.</summary>
        public void ChangeScene(SceneInfo nextSceneInfo, bool saveRoomData, bool forceReload)
        {
            if (forceReload || nextSceneInfo.name != SceneManager.GetActiveScene().name)
                SceneManager.LoadScene(nextSceneInfo.name);
        }

        /// <summary>The stand-in keeps no player from an earlier scene, so there is none to remove.</summary>
        public void DestroyOldPlayer()
        {
        }
    }

    /// <summary>No picture here: the fades asked for are kept, oldest first, as "out 0.5" or "in 0.5".</summary>
    public class MainCamera
    {
        public readonly List<string> fades = new List<string>();

        public void FadeOut(float fadeDuration, bool forceCompleteTransition)
        {
            fades.Add("out " + fadeDuration);
        }

        public void FadeIn(float fadeDuration, bool forceCompleteTransition)
        {
            fades.Add("in " + fadeDuration);
        }
    }

    /// <summary>The stand-in writes no save files, so it counts none.</summary>
    public class SaveSystem
    {
        public int GetNumSaves(bool includeAutoSaves)
        {
            return 0;
        }
    }

    public class GVar
    {
        public int id;
        public string textVal;
        public List<string> translations = new List<string>();

        /// <summary>The text in a language: 0 is the original, n the n-th translation.</summary>
        public string GetValue(int languageNumber)
        {
            return languageNumber > 0 && languageNumber <= translations.Count ? translations[languageNumber - 1] : textVal;
        }
    }

    public class VariablesManager : ScriptableObject
    {
        public List<GVar> vars = new List<GVar>();

        public GVar GetVariable(int id)
        {
            return vars.Find(v => v.id == id);
        }
    }

    public static class LocalVariables
    {
        internal static readonly Dictionary<int, bool> values = new Dictionary<int, bool>();

        public static void SetBooleanValue(int id, bool value)
        {
            values[id] = value;
        }

        public static bool GetBooleanValue(int id)
        {
            return values.TryGetValue(id, out bool value) && value;
        }
    }

    public static class GlobalVariables
    {
        internal static readonly Dictionary<int, int> values = new Dictionary<int, int>();

        public static void SetIntegerValue(int id, int value, bool synchronise)
        {
            values[id] = value;
        }

        public static int GetIntegerValue(int id)
        {
            return values.TryGetValue(id, out int value) ? value : 0;
        }
    }
}
