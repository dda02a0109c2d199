/*
 * Holds one unlockable entry's data: id, archive type, chapter, audio, images and texts. It also
 * keeps two per-id flags in PlayerPrefs, one for unlocked and one for already tweeted. Name and
 * information come back as the original or translated version, depending on the current AC
 * language.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ObjectToUnlock
{
    [SerializeField]
    private UnlockeableObjectsId id;

    [SerializeField]
    private ArchiveMenuTypeId archiveType;

    [SerializeField]
    private string visibleName;

    [SerializeField]
    private string translatedVisibleName;

    [SerializeField]
    private List<string> information;

    [SerializeField]
    private List<string> translatedInformation;

    [SerializeField]
    private AudioClip audio;

    [SerializeField]
    private List<Sprite> images = new List<Sprite>();

    [SerializeField, Range(1, 100)]
    private int chapter = 1;

    [SerializeField, Header("Twitter")]
    private string twitterURL = string.Empty;

	public UnlockeableObjectsId Id 
	{	
		get {
			return id;
		}
	}

	public ArchiveMenuTypeId ArchiveType 
	{
		get {
			return archiveType;
		}
	}

	public string VisibleName
	{
		get
		{
			// Only the language named "Original" returns the untranslated fields; every other
			// language gets the translated ones.
			if (AC.Options.GetLanguageName() == "Original")
				return visibleName;

			return translatedVisibleName;
		}
	}

	public List<string> Information
	{
		get
		{
			if (AC.Options.GetLanguageName() == "Original")
				return information;
			else
				return translatedInformation;
		}
	}

    public AudioClip Audio
    {
        get
        {
            return audio;
        }
    }

    public List<Sprite> Images
    {
        get {
            // Returns a fresh copy with null sprites removed, so callers can change it freely and
            // empty slots don't count.
            List<Sprite> finalList = new List<Sprite>();
            finalList.AddRange(images);
            finalList.RemoveAll(s => s == null);
            return finalList;
        }
    }

    public int Chapter
    {
        get
        {
            return chapter;
        }
    }

    public string TwitterURL
    {
        get
        {
            return twitterURL;
        }
    }

	public bool isUnlocked
	{
		get
		{
			// The key is "Unlockable_" plus the id name, for example "Unlockable_Key" for an id
			// named Key. A missing key reads as 0, which means locked.
			return PlayerPrefs.GetInt("Unlockable_" + id.ToString(), 0) == 1;
		}
	}

    public bool IsTwitted
    {
        get {
            return PlayerPrefs.GetInt("Unlockable_" + id.ToString() + "_AlreadyTwitted",0) == 1;
        }
        // The assigned value is not used: any assignment writes 1, so this flag can be set but not
        // cleared here.
        set {
            PlayerPrefs.SetInt("Unlockable_" + id.ToString() + "_AlreadyTwitted", 1);
        }
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt("Unlockable_" + id.ToString(), 1);
    }
}
