// Stand-in for the Google Play OBB downloader, not the plug-in itself: a device service. It runs
// on Android only when the host sets Application.platform to Android; nothing downloads here, the
// host puts the expansion files in the folder it sets in expansionFilePath.
using System.IO;
using System.Linq;
using UnityEngine;

public static class GooglePlayDownloader
{
    public static string expansionFilePath;

    public static bool RunningOnAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public static void FetchOBB()
    {
        Debug.Log("Fetching the expansion files into " + expansionFilePath);
    }

    public static string GetExpansionFilePath()
    {
        return expansionFilePath;
    }

    /// <summary>The main expansion file (main.*.obb) in the folder once it is there, else null.</summary>
    public static string GetMainOBBPath(string expansionFilePath)
    {
        if (expansionFilePath == null || !Directory.Exists(expansionFilePath))
            return null;
        return Directory.GetFiles(expansionFilePath, "main.*.obb").FirstOrDefault();
    }
}
