/*
 * Serializable chapter entry that exposes its id, scene name and background. It picks the original
 * or translated name from the language AC.Options reports, and keeps its unlocked flag in
 * PlayerPrefs under a key built from the id.
 */
using System;
using UnityEngine;

[Serializable]
public class Chapter
{
    [SerializeField] private UnlockableChaptersId id;
    [SerializeField] private string name;
    [SerializeField] private string translatedName;
    [SerializeField] private string sceneName;
    [SerializeField] private Sprite background;

    public UnlockableChaptersId Id
    {
        get
        {
            return id;
        }
    }

    public string Name
    {
        get
        {
            if (AC.Options.GetLanguageName() == "Original")
            {
                return name;
            }

            return translatedName;
        }
    }

    public string SceneName
    {
        get
        {
            return sceneName;
        }
    }

    public Sprite Background
    {
        get
        {
            return background;
        }
    }

    public bool IsUnlocked
    {
        get
        {
            // For id Chapter_1 the key is "Chapter_Unlock_Chapter_1". A missing key reads as 0, so
            // chapters start locked.
            return PlayerPrefs.GetInt("Chapter_Unlock_" + id.ToString(), 0) == 1;
        }
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt("Chapter_Unlock_" + id.ToString(), 1);
    }
}
