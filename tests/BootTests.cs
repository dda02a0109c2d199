/*
 * Checks the startup chain. The splash scene shows an image chosen by screen width, waits its
 * display time, then loads the loader scene. On the default platform the loader goes straight on
 * to the menu; on Android it first waits for a main expansion file. The constructor registers both
 * scenes and records every loaded scene name in order, so the first test can assert the exact
 * sequence.
 */
using System.Collections.Generic;
using System.IO;
using AC;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests : GameTest
{
    readonly List<string> loaded = new List<string>();

    Image regular, small;

    public BootTests()
    {
        // Subscribed before any load, so the list captures Splash, ObbLoader and Menu in order.
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        Host.Scene("Splash", () =>
        {
            regular = Add<Image>("Regular");
            small = Add<Image>("Small");
            // The splash is set to show for 2 seconds, and the two images are the candidates
            // picked by screen width.
            Add<CustomSplashScreen>("Splash", "timeToDisplayImage", 2f, "splashToRegularScreen", regular, "splashToSmallScreen", small);
        });
        Host.Scene("ObbLoader", () => Add<DownloadObb>("ObbLoader"));
    }

    [Fact]
    public void SplashShowsItsImageThenLoadsTheObbLoaderWhichLoadsTheMenu()
    {
        Screen.width = 800;
        SceneManager.LoadScene("Splash");
        Host.Frame();
        Assert.True(regular.gameObject.activeSelf);
        Assert.False(small.gameObject.activeSelf);

        // 1.9 s is just under the 2 s display time, so the splash must still be active. The extra
        // 0.5 s passes it.
        Host.Run(1.9f);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Host.Run(0.5f);
        Assert.Equal(new[] { "Splash", "ObbLoader", "Menu" }, loaded);
    }

    [Fact]
    public void SplashUsesTheSmallImageUpTo500PixelsWide()
    {
        // 500 is the edge: at this width the small image is used, while at 800 the regular one is.
        Screen.width = 500;
        SceneManager.LoadScene("Splash");
        Host.Frame();
        Assert.False(regular.gameObject.activeSelf);
        Assert.True(small.gameObject.activeSelf);
    }

    [Fact]
    public void OnAndroidTheObbLoaderWaitsForTheMainObbThenLoadsTheMenu()
    {
        Application.platform = RuntimePlatform.Android;
        // A fresh, empty directory means no expansion file exists yet, so the loader stays put
        // through the first 2 seconds.
        GooglePlayDownloader.expansionFilePath = Directory.CreateTempSubdirectory().FullName;
        SceneManager.LoadScene("ObbLoader");
        Host.Run(2);
        Assert.Equal("ObbLoader", SceneManager.GetActiveScene().name);

        // Writing a file under the expected name lets the next second of frames find it and move
        // on to Menu.
        File.WriteAllText(Path.Combine(GooglePlayDownloader.expansionFilePath, "main.1.com.game.obb"), "data");
        Host.Run(1);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnObbThatCannotBeReadIsLoggedAndTheSceneStays()
    {
        Application.platform = RuntimePlatform.Android;
        GooglePlayDownloader.expansionFilePath = Directory.CreateTempSubdirectory().FullName;
        // The name exists as a link that points at nothing, so reading it fails. The failure is
        // logged and the scene stays.
        File.CreateSymbolicLink(Path.Combine(GooglePlayDownloader.expansionFilePath, "main.1.com.game.obb"), "/nowhere/main.obb");
        SceneManager.LoadScene("ObbLoader");
        Host.Run(2);
        Assert.Equal("ObbLoader", SceneManager.GetActiveScene().name);
        Assert.True(Logged("Error: wwww error"));
    }
}
