/*
 * Asset listing the archive menu types, looked up by ID when an archive menu has to be opened.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArchiveMenuTypes : ScriptableObject 
{
	[SerializeField] List<ArchiveMenuType> archiveTypes = new List<ArchiveMenuType>();

	public ArchiveMenuType GetObjectFromId (ArchiveMenuTypeId id)
	{
		// Returns the first entry with a matching ID, so a repeated ID shadows the later entries.
		ArchiveMenuType archiveMenuType = archiveTypes.Find ( (ArchiveMenuType archive) => { return archive.Id == id;} );
		
		if (archiveMenuType == null) 
		{
			Debug.LogWarning ("The id " + id +" not found.");
			// An unknown ID gets a new entry with a default ID and a null menu name, instead of
			// null, so callers reading MenuArchiveName don't dereference null.
			return new ArchiveMenuType();
		}

		return archiveMenuType;
	}
	
	public bool IsValidItem(ArchiveMenuTypeId id)
	{	
		return archiveTypes.Exists (o => o.Id == id); 
	}
}
