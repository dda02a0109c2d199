/*
 * Checks the debug cheats overlay. It opens by key or by touches, but only in debug builds. It
 * also offers time-scale controls, buttons that skip a cutscene, switch language and load scenes,
 * a system information panel, and a frame-time display. The constructor puts Cheats and
 * SystemInformation on one object kept across loads, gives it chapter 2 with scenes Forest and
 * Cave, and starts in Forest. Shows checks the text drawn in the last GUI pass. Hold presses a key
 * for a span of time. Click presses an overlay button, then runs a frame so the next draw reflects
 * it.
 */
using System;
using AC;
using Reconstruction.Dbg.Detail;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CheatsTests : GameTest
{
    public CheatsTests()
    {
        GameObject cheats = Obj("Cheats");
        Host.Add<SystemInformation>(cheats);
        Host.Add<Cheats>(cheats, "chapterScenes", new[] { Host.Create<ChapterSceneList>("chapterNumber", 2, "sceneNames", new[] { "Forest", "Cave" }) });
        UnityEngine.Object.DontDestroyOnLoad(cheats);
        SceneManager.LoadScene("Forest");
    }

    static bool Shows(string text)
    {
        return Host.gui.Exists(g => g.text == text);
    }

    static void Hold(KeyCode key, float seconds)
    {
        Host.Press(key);
        Host.Run(seconds);
        Host.Release(key);
    }

    static void Click(string button)
    {
        Host.Click(button);
        Host.Frame();
    }

    [Fact]
    public void COrFourTouchesToggleTheOverlayInDebugBuildsOnly()
    {
        Debug.isDebugBuild = false;
        Hold(KeyCode.C, 0.1f);
        Assert.False(Shows("Skip Cutscene"));

        Debug.isDebugBuild = true;
        // Four touches in one frame open the overlay as C does. They are cleared right after, so
        // they count for that frame only.
        Input.touches = new Touch[4];
        Host.Frame();
        Input.touches = new Touch[0];
        Assert.True(Shows("Skip Cutscene"));
        Assert.True(Shows("CHAPTER 2"));
        Assert.True(Shows("Cave"));
        // Forest, the current scene, is not offered as a button, while Cave is.
        Assert.False(Shows("Forest"));

        // Holding C for half a second leaves the overlay open, while a full second closes it.
        Hold(KeyCode.C, 0.5f);
        Assert.True(Shows("Skip Cutscene"));
        Hold(KeyCode.C, 1);
        Assert.False(Shows("Skip Cutscene"));
    }

    [Fact]
    public void TimeScaleStepsByAFifthWithinItsBoundsAndResets()
    {
        Hold(KeyCode.C, 0.1f);
        // Each step is a fifth: 1 becomes 1.2. Holding the right arrow keeps raising it until the
        // cap of 3.
        Click(">");
        Assert.Equal(1.2, Time.timeScale, 3);
        Hold(KeyCode.RightArrow, 10);
        Assert.Equal(3, Time.timeScale);
        Click("|R|");
        Assert.Equal(1, Time.timeScale);
        // Holding the left arrow lowers it to the floor of 0.5, and the down arrow resets it to 1.
        Hold(KeyCode.LeftArrow, 5);
        Assert.Equal(0.5, Time.timeScale, 3);
        Host.Frame();
        Assert.True(Shows("Time Scale: x0.5"));
        Hold(KeyCode.DownArrow, 0.1f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ButtonsSkipTheCutsceneSwitchLanguageAndLoadScenes()
    {
        Menu mainMenu = AddMenu("Main Menu 1", out _);
        mainMenu.TurnOn(false);
        // The speech action keeps the cutscene running, so Skip Cutscene has something to end.
        ActionList cutscene = Add<ActionList>("Cutscene", "actions", new AC.Action[] { Action<ActionSpeech>() });
        cutscene.Interact();
        Hold(KeyCode.C, 0.1f);
        Click("Skip Cutscene");
        Assert.False(cutscene.IsRunning());

        Click("English");
        Assert.Equal(1, Options.GetLanguage());
        Host.Frame();
        Assert.True(Shows("Current Language: <b>English</b>"));
        Assert.True(Shows("Original"));

        int loads = 0;
        SceneManager.sceneLoaded += (scene, mode) => loads++;
        // Loading a scene from the overlay turns the main menu off and closes the overlay.
        Click("Cave");
        Assert.Equal("Cave", SceneManager.GetActiveScene().name);
        Assert.False(mainMenu.IsEnabled());
        Host.Frame();
        Assert.False(Shows("Skip Cutscene"));

        Hold(KeyCode.C, 1);
        Click("Reload Scene");
        // loads counts Cave once from its button and once from Reload Scene.
        Assert.Equal(2, loads);
        Assert.Equal("Cave", SceneManager.GetActiveScene().name);
        Click("Main Menu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SystemInformationShowsTheDeviceAndSwitchesTheQualityLevel()
    {
        Hold(KeyCode.C, 0.1f);
        Click("Show System Info");
        Host.Frame();
        Assert.False(Shows("Skip Cutscene"));
        Assert.True(Shows("Processor Count: " + Environment.ProcessorCount));
        // Good is the quality level at the start, and Fastest sets index 0.
        Assert.True(Shows("Current Quality Level: Good"));
        Click("Fastest");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Click("Close");
        Host.Frame();
        Assert.Empty(Host.gui);
    }

    [Fact]
    public void FpsDisplayShowsMsAndFpsWithTheCriticColourWhenLowInDebugBuildsOnly()
    {
        Add<FPSDisplay>("FPS", "commonColor", Color.green, "criticColor", Color.red);
        Host.Run(2);
        Assert.Contains(("16.7 ms (60 fps)", Color.green), Host.gui);
        // Ten seconds of 0.1 s frames bring the reading to 100 ms, 10 fps, shown in the critic
        // colour. The earlier default frames showed 16.7 ms in the common colour.
        Host.Run(10, 0.1f);
        Assert.Contains(("100.0 ms (10 fps)", Color.red), Host.gui);

        Debug.isDebugBuild = false;
        // Outside debug builds the display removes itself, so the returned component compares as
        // false.
        Assert.False(Add<FPSDisplay>("FPS"));
    }
}
