/*
 * Debug-only cheat overlay drawn with immediate-mode GUI. FixedUpdate polls for exactly four
 * touches or the C key to toggle the panel, and polls the arrow keys to step Time.timeScale. OnGUI
 * lays out a column of chapter scene buttons beside a column of time-scale, cutscene, language,
 * main menu and system-info controls. It hands the screen to the analytics panel whenever that
 * panel reports itself visible. Visibility is shared with the SystemInformation component on the
 * same object: every toggle hides it, and its button hides this panel before showing it.
 */
using UnityEngine;
using System.Collections.Generic;
using AC;

namespace Reconstruction.Dbg.Detail
{
    public class Cheats : MonoBehaviour
    {
        [SerializeField]
        AnalyticsCheats analytics;

        /// <summary>
        /// Minimum seconds between two toggles, so a held key or touch does not flip the panel on
        /// every physics step.
        /// </summary>
        [SerializeField, Header("Menu Config")]
        float openRate = 1;
        [SerializeField]
        float buttonsWidth = 350;
        [SerializeField]
        float buttonsHeight = 100;

        [SerializeField, Header("Scenes")]
        List<ChapterSceneList> chapterScenes = new List<ChapterSceneList>();

        [Header("Time")]
        [SerializeField]
        float changeTimePressRate = 0.5f;
        [SerializeField]
        float minTimeScale = 0.5f;
        [SerializeField]
        float maxTimeScale = 3f;

        /// <summary>
        /// Gates OnGUI; the two fields below hold the earliest Time.time at which the next toggle
        /// or speed step is accepted.
        /// </summary>
        bool isVisible;
        float nextOpenTime;
        float nextTimeChange;

        /// <summary>
        /// Writes are clamped into the min and max range: with the defaults, 2.9 + 0.2 becomes 3
        /// and 0.6 - 0.2 becomes 0.5.
        /// </summary>
        private float CurrentTimeScale {
            set { Time.timeScale = Mathf.Clamp(value, minTimeScale, maxTimeScale); }
            get { return Time.timeScale; }
        }

        void FixedUpdate()
        {
            if (!Debug.isDebugBuild)
                return;
            
            // Exactly four live touches are needed, so five fingers do not open the panel.
            if ((GetFingerCount() == 4 || Input.GetKey(KeyCode.C)) && Time.time > nextOpenTime)
            {
                Toggle();
                nextOpenTime = Time.time + openRate;
            }

            // Runs whether or not the panel is shown, so the arrow keys change speed even while it
            // is closed.
            ProcessSpeedCheatInput();
        }

        private void Toggle()
        {
            isVisible = !isVisible;
            // Hiding SystemInformation here keeps the two overlays from being open together.
            GetComponent<SystemInformation>().Hide();
        }

        void OnGUI()
        {
            if (!isVisible)
                return;

            // Analytics draws first, and while it reports itself visible the rest of the panel is
            // skipped so the two layouts do not overlap.
            analytics.OnGUI();

            if (analytics.IsVisible)
                return;
            
            GUILayout.BeginHorizontal();

            DrawScenes();
            DrawTimeScale();

            GUILayout.EndHorizontal();
        }

        private void DrawTimeScale()
        {
            GUILayout.BeginVertical();

            GUILayout.Space(10);
            GUILayout.Box("Time Scale: x" + CurrentTimeScale.ToString());

            GUILayout.BeginHorizontal(GUILayout.Width(buttonsWidth));

            DrawTimeScaleButtons();

            GUILayout.EndHorizontal();

            DrawSkipCutsceneButton();
            analytics.DrawAnalyticsFileButton(this, buttonsWidth, buttonsHeight);
            DrawChangeLanguageButton();
            DrawMainMenuButton();
            DrawSystemInfoButton();
            
            GUILayout.EndVertical();
        }

        private void DrawSkipCutsceneButton()
        {
            if (GUILayout.Button("Skip Cutscene", GUILayout.Width(buttonsWidth), GUILayout.Height(buttonsHeight)))
                KickStarter.actionListManager.EndCutscene();
        }

        private void DrawChangeLanguageButton()
        {
            GUILayout.Box("Current Language: <b>" + Options.GetLanguageName() + "</b>");

            // The button for the current language index is left out, so only the other languages
            // can be picked.
            for (int i = 0; i < KickStarter.runtimeLanguages.Languages.Count; i++)
                if (Options.GetLanguage() != i && GUILayout.Button(KickStarter.runtimeLanguages.Languages[i], GUILayout.Width(buttonsWidth), GUILayout.Height(buttonsHeight)))
                    Options.SetLanguage(i);
        }

        private void DrawMainMenuButton()
        {
            if (GUILayout.Button("Main Menu", GUILayout.Width(buttonsWidth), GUILayout.Height(buttonsHeight)))
                KickStarter.sceneChanger.ChangeScene(new SceneInfo("Menu", 0), false, true);
        }

        private void DrawSystemInfoButton()
        {
            if (GUILayout.Button("Show System Info", GUILayout.Width(buttonsWidth), GUILayout.Height(buttonsHeight)))
            {
                // Toggle hides SystemInformation, so Show has to come after it or the info view
                // would close again at once.
                Toggle();
                GetComponent<SystemInformation>().Show();
            }
        }

        private void DrawTimeScaleButtons()
        {
            if (GUILayout.Button("<", GUILayout.Height(buttonsHeight)))
                DecreaseSpeed();

            if (GUILayout.Button("|R|", GUILayout.Height(buttonsHeight)))
                NormalizeSpeed();

            if (GUILayout.Button(">", GUILayout.Height(buttonsHeight)))
                IncreaseSpeed();
        }

        private void DrawScenes()
        {
            GUILayout.BeginHorizontal(GUILayout.Width(buttonsWidth));

            GUILayout.Space(20);

            GUILayout.BeginVertical();

            GUILayout.Space(10);

            DrawReloadSceneButton();

            GUILayout.BeginHorizontal(GUILayout.Width(buttonsWidth));

            DrawChapterList();

            GUILayout.EndHorizontal();

            GUILayout.EndVertical();

            GUILayout.EndHorizontal();
        }

        private void DrawChapterList()
        {
            foreach (ChapterSceneList chapter in chapterScenes)
            {
                GUILayout.BeginVertical();
                GUILayout.Space(10);
                DrawChapter(chapter);
                GUILayout.EndVertical();
                GUILayout.Space(10);
            }
        }

        private void DrawChapter(ChapterSceneList sceneList)
        {
            GUILayout.Box("CHAPTER " + sceneList.ChapterNumber);

            foreach (string sceneName in sceneList.Scenes)
                DrawSceneButton(sceneName);
        }

        private void DrawReloadSceneButton()
        {
            // Uses a default SceneInfo, the same value DrawSceneButton treats as the current
            // scene.
            if (GUILayout.Button("Reload Scene", GUILayout.Height(buttonsHeight)))
                KickStarter.sceneChanger.ChangeScene(new SceneInfo(), false, true);
        }

        private void DrawSceneButton(string sceneName)
        {
            // Built for every button; its name is compared with sceneName so the scene already
            // loaded gets no button.
            SceneInfo currentScene = new SceneInfo();

            if (currentScene.name != sceneName && GUILayout.Button(sceneName, GUILayout.Height(buttonsHeight)))
            {
                ChangeScene(sceneName);
                // The panel closes after a scene jump and must be toggled open again.
                isVisible = false;
            }
        }

        private void ChangeScene(string sceneName)
        {
            // The two named AC main menus are turned off before the change; -1 is passed as the
            // scene number together with the name.
            CloseMainMenu();

            SceneInfo newScene = new SceneInfo(sceneName, -1);
            KickStarter.sceneChanger.ChangeScene(newScene, false, false);
            KickStarter.sceneChanger.DestroyOldPlayer();
        }

        private int GetFingerCount()
        {
            int fingerNum = 0;

            // Ended and Canceled touches still appear in Input.touches for that frame, so they are
            // left out of the count.
            foreach (Touch touch in Input.touches)
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    fingerNum++;

            return fingerNum;
        }

        private void ProcessSpeedCheatInput()
        {
            // Every step pushes nextTimeChange forward, so if several keys are held only the first
            // in the order left, down, right acts per interval.
            if (Input.GetKey(KeyCode.LeftArrow) && Time.time > nextTimeChange)
                DecreaseSpeed();

            if (Input.GetKey(KeyCode.DownArrow) && Time.time > nextTimeChange)
                NormalizeSpeed();

            if (Input.GetKey(KeyCode.RightArrow) && Time.time > nextTimeChange)
                IncreaseSpeed();
        }

        private void DecreaseSpeed()
        {
            // From the default 1, three decreases give 0.8, then 0.6, then 0.4, which the clamp
            // turns into 0.5.
            CurrentTimeScale -= 0.2f;
            nextTimeChange = Time.time + changeTimePressRate;
        }

        private void NormalizeSpeed()
        {
            CurrentTimeScale = 1;
            nextTimeChange = Time.time + changeTimePressRate;
        }

        private void IncreaseSpeed()
        {
            CurrentTimeScale += 0.2f;
            nextTimeChange = Time.time + changeTimePressRate;
        }

        private void CloseMainMenu()
        {
            // Each menu is looked up by name and skipped if absent.
            Menu mainMenu1 = PlayerMenus.GetMenuWithName("Main Menu 1");

            if (mainMenu1 != null)
                mainMenu1.TurnOff(true);

            Menu mainMenu2 = PlayerMenus.GetMenuWithName("Main Menu 2");

            if (mainMenu2 != null)
                mainMenu2.TurnOff(true);
        }
    }
}
