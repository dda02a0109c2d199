/*
 * Opens the given URL through Unity's Application.OpenURL, for use from button events.
 */
using UnityEngine;

public class WebButtonUI : MonoBehaviour
{
    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }
}
