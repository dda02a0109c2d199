/*
 * Serializable pair of a subtitle background ID and its sprite, set in the Inspector and read
 * through properties.
 */
using UnityEngine;

[System.Serializable]
public class SubtitleBackground
{
    #region Inspector Fields

    [SerializeField]
    private SubtitleBackgroundId backgroundSubtitleId;

    [SerializeField]
    private Sprite image;

    #endregion Inspector Fields

    #region Properties

    public SubtitleBackgroundId BackgroundSubtitleId => this.backgroundSubtitleId;

    public Sprite Image => this.image;

    #endregion Properties
}
