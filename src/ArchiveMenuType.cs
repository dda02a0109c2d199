/*
 * Pairs an archive menu type ID with the name of the menu that shows that type.
 */
using UnityEngine;

[System.Serializable]
public class ArchiveMenuType 
{
	[SerializeField] ArchiveMenuTypeId id;
	/// <summary>
	/// Read only; both values come from serialized data set in the inspector.
	/// </summary>
	[SerializeField] string menuArchiveName;

	public ArchiveMenuTypeId Id
	{
		get { return id; }
	}

	public string MenuArchiveName
	{
		get { return menuArchiveName; }
	}
}
