// The start: plays the engine's part for the game's first scenes in the engine stand-in (see
// README). It builds the splash, "ObbLoader" and "Menu" scenes as the engine would load them,
// sets the Adventure Creator parts they use, then runs frames until the main menu is up.
using System;
using AC;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static int Main()
    {
        Screen.width = 1280;
        Screen.height = 720;
        KickStarter.sceneChanger = new SceneChanger();
        KickStarter.runtimeLanguages = new RuntimeLanguages();
        KickStarter.runtimeLanguages.Languages.Add("English");

        Host.Scene("Splash", () =>
        {
            var regular = Host.Add<Image>(new GameObject("Regular splash"));
            var small = Host.Add<Image>(new GameObject("Small splash"));
            Host.Add<CustomSplashScreen>(new GameObject("Splash screen"),
                "timeToDisplayImage", 2f, "splashToRegularScreen", regular, "splashToSmallScreen", small);
        });
        Host.Scene("ObbLoader", () => Host.Add<DownloadObb>(new GameObject("Obb loader")));
        Host.Scene("Menu", () =>
        {
            var menu = new GameObject("Main menu");
            Host.Add<MainMenu>(menu);
            Host.Add<TitleMainMenuUI>(menu, "titleImage", Host.Add<Image>(new GameObject("Title")),
                "originalImage", new Sprite { name = "Title" }, "translatedImage", new Sprite { name = "Title (translated)" });
        });

        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("Scene loaded: " + scene.name);
        SceneManager.LoadScene("Splash");
        for (int frame = 0; frame < 600 && SceneManager.GetActiveScene().name != "Menu"; frame++)
            Host.Frame();
        return SceneManager.GetActiveScene().name == "Menu" ? 0 : 1;
    }
}
