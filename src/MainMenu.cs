/*
 * Menu behaviour that restarts Adventure Creator action list assets on request and, on the first
 * menu only, quits the application when Escape is pressed on Android.
 */
using UnityEngine;
using AC;

public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private bool isFirstMenu = true;

    #region Methods

    public void RunActionListAsset(ActionListAsset actionList)
    {
        // Ending the asset first makes a second call restart it instead of running beside the
        // earlier run.
        KickStarter.actionListAssetManager.EndAssetList(actionList, null);
        AdvGame.RunActionListAsset(actionList, 0, false);
    }

    private bool ExistAutoSave()
    {
        return KickStarter.saveSystem.GetNumSaves(true) > 0;
    }

    private void Update()
    {
        if (this.isFirstMenu
            && Application.platform == RuntimePlatform.Android
            && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    #endregion Methods
}
