/*
 * ScriptableObject list of subtitle backgrounds, looked up by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubtitleBackgrounds : ScriptableObject
{
    [SerializeField]
    private List<SubtitleBackground> backgroundSubtitle = new List<SubtitleBackground>();

    public SubtitleBackground GetBackgroundById(SubtitleBackgroundId id)
    {
        var subtitleBackground = this.backgroundSubtitle.Find(sb => sb.BackgroundSubtitleId == id);
        if (subtitleBackground == null)
        {
            Debug.LogWarning("The id " + id.ToString() + " not found.");
            // For a missing ID it logs a warning and returns a new empty entry, whose Image is
            // null, rather than null.
            return new SubtitleBackground();
        }
        return subtitleBackground;
    }
}
