/*
 * Unlocks one archive object by ID on the first Run call, warns when the ID isn't in the
 * unlockable list, and ends on the second call.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionUnlockArchiveObject : Action 
	{
		public UnlockableObjects unlockableObjects;
		public UnlockeableObjectsId selectedObjectId;
		
		public ActionUnlockArchiveObject ()
		{
			this.isDisplayed = true;
			this.title = "Unlock/Archive Object";
		}
		
		public override float Run ()
		{	
			if (isRunning == false) {
				isRunning = true;

				// An ID missing from the list only produces a warning; with no list assigned,
				// nothing is logged or unlocked.
				if(unlockableObjects != null && ! unlockableObjects.IsValidItem(selectedObjectId))
				{
					Debug.LogWarning("Archive menu can't be opened because " + selectedObjectId + " does exist in unlockable items.");
				}
				else if(unlockableObjects != null)
				{
					unlockableObjects.UnlockObject(selectedObjectId);
				}

				
				return defaultPauseTime;
			} 
			else
			{
				isRunning = false;
				return 0;
			}
		}
	}
}
