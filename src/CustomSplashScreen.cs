using UnityEngine;
using UnityEngine.UI;
using AC;

/// <summary>Muestra un texto de "Hecho con Unity" en Android porque nunca se muestra al inicio</summary>
public class CustomSplashScreen : MonoBehaviour
{
    public float timeToDisplayImage;
    public Image splashToRegularScreen, splashToSmallScreen;
    private float timeForNextLevel;

    public void Start()
    {
        timeForNextLevel = Time.time + timeToDisplayImage;
        // Widths above 500 pixels use the regular image; exactly 500 uses the small one.
        splashToRegularScreen.gameObject.SetActive(Screen.width > 500);
        splashToSmallScreen.gameObject.SetActive(Screen.width <= 500);
    }

    public void OnGUI()
    {
        // OnGUI can run several times per frame, so the scene change may be requested more than
        // once.
        if (Time.time >= timeForNextLevel)
        {
            this.ChangeScene("ObbLoader");
        }
    }

    /// <summary>Cambia de escena.</summary>
    /// <param name="sceneName">Nombre de la escena.</param>
    private void ChangeScene(string sceneName)
    {
        var sceneInfo = new SceneInfo(sceneName, -1);
        // Loads the "ObbLoader" scene through Adventure Creator.
        KickStarter.sceneChanger.ChangeScene(sceneInfo, false, false);
        KickStarter.sceneChanger.DestroyOldPlayer();
    }
}
