/*
 * Checks the main menu's parts. Running an action-list asset ends any running copy before starting
 * it again. Escape quits only from the first menu and only on Android. The title image follows the
 * language. The language detector picks the original language when the system language is the
 * default one, or else the alternative if the game has it.
 */
using AC;
using Reconstruction.Util.Detail;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void RunActionListAssetEndsTheRunningCopyAndRunsTheAssetAgain()
    {
        GameObject door = Obj("Door");
        // The speech action keeps the list running after the first action has hidden the door.
        var asset = Host.Create<ActionListAsset>("actions", new AC.Action[] { Action<SetActiveAction>("objectToActivate", door), Action<ActionSpeech>() });
        var menu = Add<MainMenu>("Menu");
        menu.RunActionListAsset(asset);
        Host.Run(0.5f);
        Assert.False(door.activeSelf);

        door.SetActive(true);
        // The second run hides the door again at once, and only one list remains, so the earlier
        // copy was ended rather than left running alongside.
        menu.RunActionListAsset(asset);
        Assert.False(door.activeSelf);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<ActionList>());
    }

    [Fact]
    public void EscapeQuitsFromTheFirstMenuOnAndroidOnly()
    {
        Add<MainMenu>("Menu");
        // Only the first menu is flagged as the first menu, and Escape on the default platform
        // does nothing.
        Add<MainMenu>("Other menu", "isFirstMenu", false);
        Host.Frame();
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.False(Host.quitRequested);

        Application.platform = RuntimePlatform.Android;
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quitRequested);
    }

    [Fact]
    public void TitleShowsTheSpriteOfTheLanguage()
    {
        var title = Add<Image>("Title");
        var ui = Add<TitleMainMenuUI>("Menu", "titleImage", title, "originalImage", Sprite("Titulo"), "translatedImage", Sprite("Title"));
        Assert.Equal("Titulo", title.sprite.name);

        Options.SetLanguage(1);
        // Toggling enabled reruns the component's enable step, which reads the new language.
        ui.enabled = false;
        ui.enabled = true;
        Assert.Equal("Title", title.sprite.name);
    }

    [Fact]
    public void LanguageDetectorPicksOriginalForTheDefaultSystemLanguageElseTheAlternative()
    {
        Application.systemLanguage = SystemLanguage.Spanish;
        // Starting from English shows that the detector switches back to Original when the system
        // language is the default.
        Options.SetLanguage(1);
        Add<LanguageDetector>("Detector", "defaultLanguage", SystemLanguage.Spanish, "alternativeLanguage", SystemLanguage.English);
        Host.Frame();
        Assert.Equal("Original", Options.GetLanguageName());

        Application.systemLanguage = SystemLanguage.French;
        Add<LanguageDetector>("Detector", "defaultLanguage", SystemLanguage.Spanish, "alternativeLanguage", SystemLanguage.English);
        Host.Frame();
        Assert.Equal("English", Options.GetLanguageName());

        // An alternative that is not among the languages leaves the language as it is.
        Add<LanguageDetector>("Detector", "defaultLanguage", SystemLanguage.Spanish, "alternativeLanguage", SystemLanguage.German);
        Host.Frame();
        Assert.Equal("English", Options.GetLanguageName());
    }
}
