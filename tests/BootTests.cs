using System.Collections.Generic;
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
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        Host.Scene("Splash", () =>
        {
            regular = Add<Image>("Regular");
            small = Add<Image>("Small");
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

        Host.Run(1.9f);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        Host.Run(0.5f);
        Assert.Equal(new[] { "Splash", "ObbLoader", "Menu" }, loaded);
    }
}
