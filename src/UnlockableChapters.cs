/*
 * Asset listing the game's chapters, with lookup by id, unlocking by id and an existence check.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlockableChapters : ScriptableObject
{
    [SerializeField] private List<Chapter> chapters = new List<Chapter>();

    public List<Chapter> Chapters
    {
        get { return chapters; }
    }

    public Chapter GetObjectFromId(UnlockableChaptersId id)
    {
        Chapter chapter = chapters.Find((Chapter o) => {
            return o.Id == id;
        });

        // A missing id logs a warning and returns a new Chapter with default fields instead of
        // null, so callers need no null check.
        if (chapter == null)
        {
            Debug.LogWarning("The id " + id.ToString() + " not found.");
            return new Chapter();
        }

        return chapter;
    }

    public void UnlockObject(UnlockableChaptersId objectId)
    {
        GetObjectFromId(objectId).Unlock();
    }

    public bool IsValidItem(UnlockableChaptersId id)
    {
        return chapters.Exists((Chapter o) => {
            return o.Id == id;
        });
    }
}
