/*
 * Asset that catalogues ObjectToUnlock entries and a default hashtag. It offers filtered lists,
 * lookup and unlocking by id.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnlockableObjects : ScriptableObject
{
    [SerializeField]
    private List<ObjectToUnlock> unlockableObjects = new List<ObjectToUnlock>();

    [SerializeField, Header("Twitter")]
    private string defaultHashtag = "#Reconstruccion";

    public List<ObjectToUnlock> GetAllUnlockableObjects()
    {
        // Returns the stored list itself, so changes to it change the asset's list.
        return unlockableObjects;
    }

    public List<ObjectToUnlock> GetAllImageUnlockables()
    {
        // Images drops null sprites, so entries with only empty image slots are excluded.
        return unlockableObjects.FindAll(o => o.Images.Count > 0);
    }

    public List<ObjectToUnlock> GetAllAudioUnlockables()
    {
        return unlockableObjects.FindAll(o => o.Audio != null);
    }

    public List<ObjectToUnlock> GetAllValidUnlockableItems()
    {
        List<ObjectToUnlock> unlocks = new List<ObjectToUnlock>();
        // Same filter as GetAllImageUnlockables, copied into a new list.
        unlocks.AddRange(unlockableObjects.FindAll(i => i.Images.Count > 0 ));
        return unlocks;
    }

    public string DefaultHashtag {
        get {
            return defaultHashtag;
        }
    }

	public ObjectToUnlock GetObjectFromId(UnlockeableObjectsId id)
	{
		ObjectToUnlock obj = unlockableObjects.Find( o => o.Id == id );

		if (obj == null) {
			Debug.LogWarning( "The id " + id.ToString() + " not found." );
			// Callers never get null. Unlocking this default entry writes the key for the enum's
			// default id, so IsValidItem can be checked first.
			return new ObjectToUnlock();
		}

		return obj;
	}

	public void UnlockObject( UnlockeableObjectsId objectId )
	{
		GetObjectFromId (objectId).Unlock ();
	}

	public bool IsValidItem(UnlockeableObjectsId id)
	{
		return unlockableObjects.Exists (o => o.Id == id);
	}

}
