/*
 * Delays the first scene until the main expansion file is ready. On Android, Awake either loads
 * the "Menu" scene at once, when GooglePlayDownloader.RunningOnAndroid reports false, or asks
 * GooglePlayDownloader to fetch the file and starts a coroutine that waits for it. On other
 * platforms Awake does nothing and Start loads "Menu" directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DownloadObb : MonoBehaviour {
    private bool downloadStarted = false;

    void Awake () {
        if (Application.platform != RuntimePlatform.Android) {
            return;
        }
        if (!GooglePlayDownloader.RunningOnAndroid()) {
            LoadFirstScene();
        } else {
            TryDownloadObb();
        }
	}

    void TryDownloadObb()
    {
        GooglePlayDownloader.FetchOBB();
        StartCoroutine(WaitForDownloadObb());
    }

    IEnumerator WaitForDownloadObb()
    {
        string mainPath;
        // Polls every half second until GetMainOBBPath returns a non-null path; the loop has no
        // other exit.
        do
        {
            yield return new WaitForSeconds(0.5f);
            mainPath = GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath());
        } while (mainPath == null);

        // The flag stops a second run of this coroutine from loading the file and the scene again.
        if (!downloadStarted)
        {
            downloadStarted = true;
            string uri = "file://" + mainPath;
            WWW www = WWW.LoadFromCacheOrDownload(uri, 0);
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("wwww error " + www.error);
            }
            else
            {
                LoadFirstScene();
            }
            www.Dispose();
        }
    }
    void Start () {
        if( Application.platform != RuntimePlatform.Android )
        {
            Debug.Log("Load without obb");
            LoadFirstScene();
        }
	}

    void LoadFirstScene()
    {
        SceneManager.LoadScene("Menu");
    }
}
