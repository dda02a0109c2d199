/*
 * Checks the extras archive. A catalogue of three items is shown as buttons grouped by chapter.
 * Locked items show a lock and do not open, while unlocked ones open the image or audio archive
 * menu picked by their type. The constructor builds the catalogue and one menu per archive type,
 * each with an info label, a picture, a sound player and a tweet button wired into MenuArchiveUI.
 * ArchiveType maps a type id to the menu name looked up when an item opens. Item derives every
 * text field from the item's name, so asserts can predict labels in either language.
 */
using System.Collections.Generic;
using AC;
using Reconstruction.UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExtrasTests : GameTest
{
    readonly AudioClip song = new AudioClip { name = "Song" };
    readonly UnlockableObjects catalogue;
    /// <summary>
    /// Each archive type names the menu that opens for it, and these names match the menus built in
    /// the constructor.
    /// </summary>
    readonly ArchiveMenuTypes archiveTypes = Host.Create<ArchiveMenuTypes>("archiveTypes", new[]
    {
        ArchiveType(ArchiveMenuTypeId.Image, "Archive Image"),
        ArchiveType(ArchiveMenuTypeId.Audio, "Archive Audio"),
    });
    readonly Menu imageMenu, audioMenu;
    readonly Text imageInfo;
    readonly Image imagePicture;
    readonly AudioSource archivePlayer;

    public ExtrasTests()
    {
        // Object_1 and Object_3 are images in chapters 1 and 2. Object_2 is the audio item and the
        // only one with a clip. Only Object_1 has a non-empty tweet link, which is why its menu
        // shows the tweet button.
        catalogue = Host.Create<UnlockableObjects>("unlockableObjects", new[]
        {
            Item(UnlockeableObjectsId.Object_1, ArchiveMenuTypeId.Image, "Foto", 1, null, "http://game.example/foto"),
            Item(UnlockeableObjectsId.Object_2, ArchiveMenuTypeId.Audio, "Canción", 1, song, ""),
            Item(UnlockeableObjectsId.Object_3, ArchiveMenuTypeId.Image, "Mapa", 2, null, ""),
        });
        imageMenu = ArchiveMenu("Archive Image", out imageInfo, out imagePicture, out _);
        audioMenu = ArchiveMenu("Archive Audio", out _, out _, out archivePlayer);
    }

    static ArchiveMenuType ArchiveType(ArchiveMenuTypeId id, string menu)
    {
        var type = new ArchiveMenuType();
        Host.Set(type, "id", id, "menuArchiveName", menu);
        return type;
    }

    internal static ObjectToUnlock Item(UnlockeableObjectsId id, ArchiveMenuTypeId type, string name, int chapter, AudioClip audio, string url)
    {
        var item = new ObjectToUnlock();
        // Original fields get the name and translated ones a fixed prefix or suffix. For example,
        // Foto gives "Info Foto", "About Foto" and a picture named "Picture Foto".
        Host.Set(item, "id", id, "archiveType", type, "visibleName", name, "translatedVisibleName", name + " (en)", "chapter", chapter, "audio", audio,
            "information", new[] { "Info " + name }, "translatedInformation", new[] { "About " + name }, "images", new[] { Sprite("Picture " + name) }, "twitterURL", url);
        return item;
    }

    static Menu ArchiveMenu(string name, out Text info, out Image picture, out AudioSource player)
    {
        Menu menu = AddMenu(name, out GameObject canvas);
        info = Host.Add<Text>(Obj("Info", canvas));
        picture = Host.Add<Image>(Obj("Picture", canvas));
        Sound sound = Host.Add<Sound>(Obj("Sound", canvas));
        // The sound's AudioSource is handed back so tests can check which clip plays.
        player = sound.GetComponent<AudioSource>();
        var tweet = Host.Add<TweetArchiveButton>(Obj("Tweet", canvas));
        Host.Add<MenuArchiveUI>(canvas, "labels", new[] { info }, "graphics", new[] { picture }, "SoundPlayer", sound, "twitter", tweet);
        return menu;
    }

    [Fact]
    public void ExtrasMenuListsTheItemsByChapterAndOpensTheUnlockedOnesInTheirArchiveMenu()
    {
        catalogue.UnlockObject(UnlockeableObjectsId.Object_1);
        catalogue.UnlockObject(UnlockeableObjectsId.Object_2);
        GameObject ambientObject = Obj("Music");
        // Tagged AmbientMusic and playing, so the test can see it stop while the archive audio
        // plays and resume when that menu closes.
        ambientObject.tag = "AmbientMusic";
        AudioSource ambient = Host.Add<AudioSource>(ambientObject, "clip", new AudioClip());
        ambient.Play();
        GameObject prefab = Host.Prefab("Button");
        Host.Add<ExtrasMenuButton>(prefab, "archiveTypes", archiveTypes, "lockIcon", Host.Add<Image>(Obj("Lock", prefab)), "nameLabel", Host.Add<Text>(Obj("Name", prefab)));
        GameObject chapter1 = Obj("Chapter 1"), chapter2 = Obj("Chapter 2");
        Transform content1 = Obj("Content", chapter1).transform, content2 = Obj("Content", chapter2).transform;
        Text chapterText = Add<Text>("Chapter");

        // Chapter 1 receives Foto and Canción, and chapter 2 receives Mapa, which is locked, so
        // its lock icon shows. The chapter label is two digits, and only the current chapter's
        // parent is active.
        var extras = Add<ExtrasMenu>("Extras", "unlockableObjects", catalogue, "imageButtonPrefab", prefab.GetComponent<ExtrasMenuButton>(),
            "audioButtonPrefab", prefab.GetComponent<ExtrasMenuButton>(), "currentChapterText", chapterText, "chaptersParent", new[] { chapter1.transform, chapter2.transform });
        Assert.Equal(2, content1.childCount);
        Assert.Equal(1, content2.childCount);
        Assert.Equal("Canción", content1.GetChild(1).GetComponentInChildren<Text>().text);
        Assert.False(content1.GetChild(0).GetComponentInChildren<Image>().enabled);
        Assert.True(content2.GetChild(0).GetComponentInChildren<Image>().enabled);
        Assert.Equal("01", chapterText.text);
        Assert.False(chapter2.activeSelf);

        extras.SetNextChapter();
        Assert.Equal("02", chapterText.text);
        Assert.False(chapter1.activeSelf);
        // Mapa is still locked, so pressing it opens nothing.
        content2.GetChild(0).GetComponent<ExtrasMenuButton>().OnPressed(false);
        Assert.False(imageMenu.IsEnabled());

        content1.GetChild(0).GetComponent<ExtrasMenuButton>().OnPressed(false);
        Assert.True(imageMenu.IsEnabled());
        Assert.Equal("Info Foto", imageInfo.text);
        Assert.Equal("Picture Foto", imagePicture.sprite.name);
        Assert.True(imageMenu.canvas.GetComponentInChildren<TweetArchiveButton>().gameObject.activeSelf);

        // The audio item opens the audio menu, plays its clip and stops the ambient music.
        content1.GetChild(1).GetComponent<ExtrasMenuButton>().OnPressed(true);
        Assert.True(audioMenu.IsEnabled());
        Assert.Same(song, archivePlayer.clip);
        Assert.True(archivePlayer.isPlaying);
        Assert.False(ambient.isPlaying);
        audioMenu.canvas.GetComponent<MenuArchiveUI>().OnClickCloseMenu();
        Assert.True(ambient.isPlaying);
    }

    [Fact]
    public void OpenArchiveActionShowsTheItemUnlocksItAndWaitsUntilTheMenuCloses()
    {
        Options.SetLanguage(1);
        // Language 1 selects the translated info, "About Mapa", and shouldUnlock unlocks the item
        // as it opens.
        ActionList list = RunList(1, Action<ActionOpenArchiveMenu>("unlockableObjects", catalogue, "selectedObjectId", UnlockeableObjectsId.Object_3,
            "archiveTypes", archiveTypes, "shouldUnlock", true));
        Assert.True(list.IsRunning());
        Assert.True(imageMenu.IsEnabled());
        Assert.Equal("About Mapa", imageInfo.text);
        Assert.True(catalogue.GetObjectFromId(UnlockeableObjectsId.Object_3).isUnlocked);

        imageMenu.TurnOff(false);
        // The action waits while the menu is on. Once it is off, a few frames let the list end.
        Host.Run(0.3f);
        Assert.False(list.IsRunning());
        // With no catalogue or item set, the action ends at once instead of waiting.
        Assert.False(RunList(1, Action<ActionOpenArchiveMenu>("archiveTypes", archiveTypes)).IsRunning());
    }

    [Fact]
    public void UnlockArchiveActionUnlocksAKnownItemAndWarnsOfAnUnknownOne()
    {
        var catalogue = Host.Create<UnlockableObjects>("unlockableObjects", new[] { Item(UnlockeableObjectsId.Object_2, ArchiveMenuTypeId.Audio, "Canción", 1, song, "") });
        // Object_1 is not in this catalogue, so the second action warns and writes no unlock key.
        RunList(1, Action<ActionUnlockArchiveObject>("unlockableObjects", catalogue, "selectedObjectId", UnlockeableObjectsId.Object_2),
            Action<ActionUnlockArchiveObject>("unlockableObjects", catalogue, "selectedObjectId", UnlockeableObjectsId.Object_1));
        Assert.True(catalogue.GetObjectFromId(UnlockeableObjectsId.Object_2).isUnlocked);
        Assert.True(Logged("Warning: Archive menu can't be opened because Object_1"));
        Assert.False(PlayerPrefs.HasKey("Unlockable_Object_1"));
    }

    [Fact]
    public void LookupsOfUnknownIdsWarnAndGiveAnEmptyEntry()
    {
        // Each lookup of an id the list lacks returns an entry with empty fields rather than
        // failing, and logs a warning. The warnings appear in call order.
        Assert.Null(Host.Create<CharactersExpressions>().GetExpressionByIds(CharacterTypeId.Character_1, ExpressionTypeId.Sad).Image);
        Assert.Null(Host.Create<SubtitleBackgrounds>().GetBackgroundById(SubtitleBackgroundId.Thought).Image);
        Assert.Null(archiveTypes.GetObjectFromId((ArchiveMenuTypeId)7).MenuArchiveName);
        Assert.Null(Host.Create<UnlockableObjects>().GetObjectFromId(UnlockeableObjectsId.Object_3).VisibleName);
        Assert.Null(Host.Create<UnlockableChapters>().GetObjectFromId(UnlockableChaptersId.Chapter_2).SceneName);
        Assert.Equal(new[] { "Warning: The characterId Character_1 with  expressionId Sad not found.", "Warning: The id Thought not found.", "Warning: The id 7 not found.",
            "Warning: The id Object_3 not found.", "Warning: The id Chapter_2 not found." }, Host.logs);
    }
}
