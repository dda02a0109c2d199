/*
 * Shows the current objective of whichever LevelObjectives object the loaded scene contains. On
 * each scene load it looks one up, hides the panel when none exists, and otherwise assigns that
 * object's ObjectiveChanged callback. Each change then shows the panel with the objective's
 * description, or hides it when there is no current objective.
 */
using Utils.Debugger;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Reconstruction.UI.Detail
{
    public class ObjectivesUI : MonoBehaviour
    {
        [SerializeField] private GameObject objectivesContainer;
        [SerializeField] private Text objectiveDescription;

        private LevelObjectives objectives;

        private void Awake()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            objectives = FindObjectOfType<LevelObjectives>();
            objectivesContainer.SetActive(objectives != null);

            if (objectives != null)
            {
                // Assignment replaces any earlier handler on that object rather than adding
                // another.
                objectives.ObjectiveChanged = OnObjectivesUpdated;
            }
            else
            {
                Utils.Debugger.Logger.Log("The scene " + scene.name + " no has objectives.", DebugLogType.Objectives);
            }
        }

        private void OnObjectivesUpdated()
        {
            objectivesContainer.SetActive(objectives.CurrentObjective != null);
            if (objectives.CurrentObjective != null)
            {
                SetObjetiveText();
            }
        }

        private void SetObjetiveText()
        {
            objectiveDescription.text = objectives.CurrentObjective.Description;
        }
    }
}
