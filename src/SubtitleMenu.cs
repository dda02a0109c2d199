/*
 * Lets callers replace the subtitle menu's background sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubtitleMenu : MonoBehaviour
{
    [SerializeField] private Image background;

    public void SetImageBackground(Sprite image)
    {
        background.sprite = image;
    }
}
