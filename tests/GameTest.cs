/*
 * Base for every test class. Its constructor resets the host and the framework's shared managers,
 * wires fresh managers plus a player, dialog and state handler, logs out of the social service,
 * clears the rate prompt and resets the tracker, so tests share no state. Disposal fails any test
 * that logged an exception. The helpers build objects, components with fields, hidden menus and
 * actions, run action lists under a time limit, and read the analytics file and the log.
 */
using System;
using System.IO;
using System.Linq;
using AC;
using Fabric.Twitter;
using Reconstruccion.EventTracker;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the game in the stand-in host, with Adventure Creator's parts set
/// and the languages "Original" and "English".
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        KickStarter.Reset();
        KickStarter.sceneChanger = new SceneChanger();
        KickStarter.actionListManager = new ActionListManager();
        KickStarter.actionListAssetManager = new ActionListAssetManager();
        KickStarter.mainCamera = new MainCamera();
        KickStarter.runtimeLanguages = new RuntimeLanguages();
        // This makes index 1 English, the value tests pass to Options.SetLanguage.
        KickStarter.runtimeLanguages.Languages.Add("English");
        KickStarter.player = Add<Player>("Player");
        KickStarter.dialog = Add<Dialog>("Dialog");
        KickStarter.stateHandler = Add<StateHandler>("StateHandler");
        Twitter.LogOut();
        MobileNativeRateUs.Showing = null;
        // Clears tracker state between tests, which the analytics asserts rely on.
        EventTrackerHelper.Reset();
    }

    public void Dispose()
    {
        // Runs after each test, so a logged exception fails it even when its own asserts passed.
        Assert.DoesNotContain(Host.logs, l => l.StartsWith("Exception"));
    }

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        // The active flag is set here so menu canvases can be built hidden.
        gameObject.SetActive(active);
        if (parent != null)
            gameObject.transform.SetParent(parent.transform);
        return gameObject;
    }

    protected static T Add<T>(string name, params object[] fields) where T : Component
    {
        return Host.Add<T>(new GameObject(name), fields);
    }

    /// <summary>A menu whose canvas object starts hidden.</summary>
    protected static Menu AddMenu(string name, out GameObject canvas)
    {
        canvas = Obj(name + " canvas", active: false);
        Menu menu = Host.Create<Menu>("canvas", Host.Add<Canvas>(canvas));
        menu.name = name;
        // Registered in PlayerMenus.menus so it joins the menu list the game works with.
        PlayerMenus.menus.Add(menu);
        return menu;
    }

    protected static T Action<T>(params object[] fields) where T : AC.Action
    {
        return Host.Create<T>(fields);
    }

    /// <summary>Runs the actions in a scene action list, then frames until it ends or the time is up.</summary>
    protected static ActionList RunList(float seconds, params AC.Action[] actions)
    {
        ActionList list = Add<ActionList>("List", "actions", actions);
        list.Interact();
        // The limit is measured from the current time, and the loop stops early when the list
        // ends. A list that never finishes costs at most the given seconds.
        for (float end = Time.time + seconds; list.IsRunning() && Time.time < end;)
            Host.Frame();
        return list;
    }

    protected static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    protected static string AnalyticsFile
    {
        // An absent file reads as empty, which tests use to check that nothing was written.
        get { return File.Exists(EventTrackerHelper.GetPath()) ? File.ReadAllText(EventTrackerHelper.GetPath()) : ""; }
    }

    protected static bool Logged(string text)
    {
        return Host.logs.Any(l => l.Contains(text));
    }
}
