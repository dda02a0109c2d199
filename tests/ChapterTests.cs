/*
 * Checks the chapter selector and the unlock action against a three-chapter list. Each entry
 * carries an original name, an English name, a scene named "Scene " plus the original name, and a
 * background sprite. The selector builds one background per unlocked chapter from a prefab and
 * shows the name in the current language. It hides an arrow that has no chapter to go to, fades
 * out and in when moving between chapters, and loads the chapter's scene on play.
 */
using AC;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChapterTests : GameTest
{
    readonly UnlockableChapters chapters = Host.Create<UnlockableChapters>("chapters", new[]
    {
        Chapter(UnlockableChaptersId.Chapter_1, "Uno", "One"),
        Chapter(UnlockableChaptersId.Chapter_2, "Dos", "Two"),
        Chapter(UnlockableChaptersId.Chapter_3, "Tres", "Three"),
    });

    static Chapter Chapter(UnlockableChaptersId id, string name, string translatedName)
    {
        var chapter = new Chapter();
        // Scene and background names are derived from the original name, so Uno gives "Scene Uno"
        // and "Background Uno", which the asserts look up.
        Host.Set(chapter, "id", id, "name", name, "translatedName", translatedName, "sceneName", "Scene " + name, "background", Sprite("Background " + name));
        return chapter;
    }

    [Fact]
    public void SelectorShowsUnlockedChaptersSkipsLockedOnesAndPlaysTheChosenOne()
    {
        chapters.UnlockObject(UnlockableChaptersId.Chapter_1);
        chapters.UnlockObject(UnlockableChaptersId.Chapter_3);
        // Language 1 is English, so the label shows translated names.
        Options.SetLanguage(1);
        Menu menu = AddMenu("Chapters Menu", out GameObject canvas);
        UnityEngine.Object.DontDestroyOnLoad(canvas);
        GameObject prefab = Host.Prefab("Background");
        Image prefabImage = Host.Add<Image>(Obj("Image", prefab));
        Host.Add<ChapterBackground>(prefab, "backgroundImage", prefabImage);
        Text label = Host.Add<Text>(Obj("Label", canvas));
        GameObject left = Obj("Left", canvas), right = Obj("Right", canvas), backgrounds = Obj("Backgrounds", canvas);
        var selector = Host.Add<SelectChapterUI>(canvas, "chapterNameLabel", label, "leftButton", left, "rightButton", right,
            "backgroundsParent", backgrounds.transform, "unlockableChapters", chapters, "backgroundsPrefab", prefab.GetComponent<ChapterBackground>());

        // Only chapters 1 and 3 are unlocked, so two backgrounds are built, the second being Tres.
        // The prefab's own image stays empty because only the copies are filled.
        menu.TurnOn(false);
        Assert.Equal(2, backgrounds.transform.childCount);
        Assert.Equal("Background Tres", backgrounds.transform.GetChild(1).GetComponentInChildren<Image>().sprite.name);
        Assert.Null(prefabImage.sprite);
        Assert.Equal("One", label.text);
        Assert.False(left.activeSelf);
        Assert.True(right.activeSelf);

        // The right arrow hides as soon as the last unlocked chapter is chosen. 0.6 s lets the
        // recorded fade out and fade in run, after which the label reads Three and the first
        // background is hidden.
        selector.OnNextChapterPressed();
        Assert.False(right.activeSelf);
        Host.Run(0.6f);
        Assert.Equal("Three", label.text);
        Assert.Equal(new[] { "out 0.5", "in 0.5" }, KickStarter.mainCamera.fades);
        Assert.True(left.activeSelf);
        Assert.False(right.activeSelf);
        Assert.False(backgrounds.transform.GetChild(0).gameObject.activeSelf);

        selector.OnPreviousChapterPressed();
        Host.Run(0.6f);
        Assert.Equal("One", label.text);

        // Playing loads the shown chapter's scene and turns the menu off.
        selector.OnPlayButtonPressed();
        Host.Run(0.6f);
        Assert.Equal("Scene Uno", SceneManager.GetActiveScene().name);
        Assert.False(menu.IsEnabled());
    }

    [Fact]
    public void UnlockChapterActionUnlocksAKnownChapterAndWarnsOfAnUnknownOne()
    {
        var known = Host.Create<UnlockableChapters>("chapters", new[] { Chapter(UnlockableChaptersId.Chapter_2, "Dos", "Two") });
        // The second action names a chapter absent from this list, so it only warns and stores no
        // unlock key.
        RunList(1, Action<ActionUnlockChapter>("unlockableChapters", known, "selectedChapterId", UnlockableChaptersId.Chapter_2),
            Action<ActionUnlockChapter>("unlockableChapters", known, "selectedChapterId", UnlockableChaptersId.Chapter_3));
        Assert.True(known.GetObjectFromId(UnlockableChaptersId.Chapter_2).IsUnlocked);
        Assert.True(Logged("Warning: Chapter can't be opened because Chapter_3"));
        Assert.False(PlayerPrefs.HasKey("Chapter_Unlock_Chapter_3"));
    }
}
