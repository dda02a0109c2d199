/*
 * Checks the event tracker end to end: action-list events, hotspot interactions, inventory
 * additions, scene loads and conversation choices are written in order to a local analytics file
 * and copied to the log, while the menu scene is left out. The constructor keeps a
 * TrackerAnalytics alive across scene loads, so every test records into the same tracker.
 * ClickOption builds a labelled conversation option and clicks it, which is how a chosen dialogue
 * line reaches the file. Other tests turn local storage off so events go to analytics instead,
 * drive the cheats viewer over the stored file, and remove the tracker to check the error path.
 */
using System.IO;
using System.Linq;
using AC;
using Reconstruccion.EventTracker;
using Reconstruccion.EventTracker.UI;
using Reconstruction.Dbg.Detail;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AnalyticsTests : GameTest
{
    public AnalyticsTests()
    {
        // Kept across loads because the tests load several scenes and later events must still
        // reach this tracker.
        UnityEngine.Object.DontDestroyOnLoad(Add<TrackerAnalytics>("Tracker"));
    }

    static void ClickOption(string text)
    {
        // The option takes its text from the Label's Text. The first test expects that text in the
        // file as "Text : 1 Nada" and the leading digit as "Option : 1".
        Add<TrackConversationOption>("Option", "text", Add<Text>("Label", "text", text)).OnPointerClick(new PointerEventData());
    }

    [Fact]
    public void EventsLinesHotspotsItemsAndSceneLoadsButMenuGoToTheLocalFileAndTheLog()
    {
        var data = new EventDataList();
        data.list.Add(new EventDataList.EventData { key = "Where", value = "Forest" });
        RunList(1, Action<ActionTrackAnalyticEvent>("eventName", "Key found", "eventDataList", data));
        EventManager.RaiseHotspotInteract(Add<Hotspot>("Door"), new AC.Button());
        EventManager.RaiseInventoryAdd(new InvItem { label = "Key" }, 1);
        SceneManager.LoadScene("Forest");
        SceneManager.LoadScene("Menu");
        SceneManager.LoadScene("Forest");
        EventManager.RaiseStartSpeech(null, "¿Qué haces?", 3);
        ClickOption("1 Nada");

        // Carriage returns are stripped so the expected text, written with bare newlines, matches
        // the file whatever line endings it uses.
        string file = AnalyticsFile.Replace("\r", "");
        Assert.StartsWith("Analitycs\n\n\n*Key found\n\tWhere : Forest\n\t****\n*Door Hotspot activated\n\t****\n*Item Key has been added\n\tAmount : 1\n\t****\n", file);
        // Forest is loaded twice around Menu, so splitting on its marker gives three pieces, that
        // is two entries. The Menu load adds none.
        Assert.Equal(2, file.Split("*Scene Loaded Forest\n").Length - 1);
        Assert.DoesNotContain("Menu", file);
        Assert.EndsWith("*¿Qué haces?\n\tText : 1 Nada\n\tOption : 1\n\t****\n", file);
        Assert.True(Logged("\tTracking\tKey found: | Where = Forest |"));

        // The reset button deletes the local file, so its path no longer exists afterwards.
        Add<UIButtonToNewAnalytics>("Reset").OnPointerClick(new PointerEventData());
        Assert.False(File.Exists(EventTrackerHelper.GetPath()));
    }

    [Fact]
    public void WithoutTheLocalFileEventsGoToAnalyticsAndResetKeepsTheFile()
    {
        Object config = Resources.Load("AnalyticsConfig");
        RunList(1, Action<ActionTrackAnalyticEvent>("eventName", "Local"));
        try
        {
            // Restored in finally, so a failing step inside cannot leave local storage off for
            // later tests.
            Host.Set(config, "shouldStoreLocal", false);
            RunList(1, Action<ActionTrackAnalyticEvent>("eventName", "Sent"));
            SceneManager.LoadScene("Menu");
            SceneManager.LoadScene("Forest");
            EventTrackerHelper.Reset();
        }
        finally
        {
            Host.Set(config, "shouldStoreLocal", true);
        }
        // Only the event raised while local storage was off and the Forest load reach analytics.
        // Menu is again skipped, and "Local" went only to the file.
        Assert.Equal(new[] { "Sent", "Scene Forest loaded" }, UnityEngine.Analytics.Analytics.events.Select(e => e.name));
        // Reset with local storage off keeps the file, so the earlier "Local" entry is still
        // there.
        Assert.Contains("*Local", AnalyticsFile);
        Assert.DoesNotContain("Sent", AnalyticsFile);
    }

    [Fact]
    public void TheCheatsViewerCountsSceneLoadsAndListsTheOptions()
    {
        GameObject cheatsObject = Obj("Cheats");
        UnityEngine.Object.DontDestroyOnLoad(cheatsObject);
        Host.Add<SystemInformation>(cheatsObject);
        var viewer = new AnalyticsCheats();
        // Only the two viewer buttons the test clicks after opening the file are set.
        Host.Set(viewer, "buttons", new[] { "Scenes", "Conversations" });
        Host.Add<Cheats>(cheatsObject, "analytics", viewer);

        Host.Press(KeyCode.C);
        Host.Frame();
        Host.Release(KeyCode.C);
        // Opened before any event is stored, the viewer is empty.
        foreach (string button in new[] { "Open Analytics File", "Scenes", "Close Analytics File" })
        {
            Host.Click(button);
            Host.Frame();
        }
        Assert.Contains(("", Color.white), Host.gui);

        SceneManager.LoadScene("Forest");
        SceneManager.LoadScene("Forest");
        SceneManager.LoadScene("Cave");
        EventManager.RaiseStartSpeech(null, "¿Vamos?", 4);
        ClickOption("2 Sí");
        Host.Click("Open Analytics File");
        Host.Frame();
        Host.Click("Scenes");
        Host.Frame();
        // Scenes lists each scene with its load count: Forest loaded twice, Cave once.
        Assert.Contains(("2 Forest\n1 Cave\n", Color.white), Host.gui);
        Host.Click("Conversations");
        Host.Frame();
        Assert.Contains(Host.gui, g => g.text.Contains("*¿Vamos?") && g.text.Contains("Option : 2"));
        Assert.Contains(Host.gui, g => g.text == "Close Analytics File");
    }

    [Fact]
    public void AnOptionWithoutATrackerLogsAnErrorAndRecordsNothing()
    {
        // Removing the only tracker sends the option click down the error path. No file is
        // created, so AnalyticsFile reads as empty.
        UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<TrackerAnalytics>());
        ClickOption("1 Nada");
        Assert.True(Logged("Error: There is no Reconstruccion.EventTracker.TrackerAnalytics added in the scene"));
        Assert.Equal("", AnalyticsFile);
    }
}
