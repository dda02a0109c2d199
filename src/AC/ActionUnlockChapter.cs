/*
 * Unlocks one chapter by ID on the first Run call, warns when the ID isn't in the chapter list,
 * and ends on the second call.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionUnlockChapter : Action 
	{
		public UnlockableChapters unlockableChapters;
		public UnlockableChaptersId selectedChapterId;
		
		public ActionUnlockChapter ()
		{
			this.title = "Unlock/Chapter";
		}
		
		public override float Run ()
		{	
			if (isRunning == false) {
				isRunning = true;

				// A missing ID logs a warning, a valid one is unlocked, and with no list assigned
				// nothing happens.
				if(unlockableChapters != null && ! unlockableChapters.IsValidItem(selectedChapterId))
				{
					Debug.LogWarning("Chapter can't be opened because " + selectedChapterId + " does exist in chapters list items.");
				}
				else if(unlockableChapters != null)
				{
					unlockableChapters.UnlockObject(selectedChapterId);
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
