/*
 * Fills an archive menu with an unlockable item, optionally unlocks the item, opens the menu, and
 * keeps the action running until the menu closes. The menu is found through two lookups: the
 * item's archive type, then that type's menu name.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionOpenArchiveMenu : Action 
	{
		public bool shouldUnlock = false;
		public UnlockableObjects unlockableObjects;
		public UnlockeableObjectsId selectedObjectId;
		public ArchiveMenuTypes archiveTypes;

		public string menuName = "Archive";

		public ActionOpenArchiveMenu ()
		{
			this.isDisplayed = true;
			this.title = "Menu/Open Archive";
		}

		public override float Run ()
		{	
			// The menu name is looked up every frame from the item's archive type; with no valid
			// item there is no menu, so the action ends on its next frame.
			Menu menu = unlockableObjects != null && unlockableObjects.IsValidItem (selectedObjectId) ? PlayerMenus.GetMenuWithName (GetMenuName()) : null;

			if (isRunning == false) {
				isRunning = true;
		
                // Turns the menu on only after its graphic is filled and the item is unlocked, so
                // the opened menu already shows the item.
                if (menu != null && unlockableObjects != null && unlockableObjects.IsValidItem(selectedObjectId)) 
				{
	                SetArchiveObjectToMenu(menu);

					if (shouldUnlock)
					{
						unlockableObjects.UnlockObject(selectedObjectId);
					}

					// When the menu refuses to turn on, the action ends at once instead of waiting
					// for a close that would never come.
					if(!menu.TurnOn(false))
					{
						isRunning = false;
						return 0;
					}
	            }

				if (unlockableObjects != null && ! unlockableObjects.IsValidItem (selectedObjectId)) {
					Debug.LogWarning ("Archive menu can't be opened because " + selectedObjectId + " does exist in unlockable items.");
				}
				

				return defaultPauseTime;
			} else {

				// Once the menu is disabled by any means, the action ends on this call.
				bool menuIsClose = menu == null || ! menu.IsEnabled();

				if (menuIsClose) {
					isRunning = false;
					return 0;
				}
				
				return defaultPauseTime;
			}
		}

        string GetMenuName()
        {
			// Item id gives the item, its ArchiveType gives the menu type, and that type gives the
			// menu name. An unknown type yields a default entry from ArchiveMenuTypes.
			return archiveTypes.GetObjectFromId(unlockableObjects.GetObjectFromId(selectedObjectId).ArchiveType).MenuArchiveName;
        }

		void SetArchiveObjectToMenu(Menu _menu)
		{
			// Looks for the archive UI on the menu's canvas; without it the menu still opens, only
			// unfilled, with a warning.
			Reconstruction.UGUI.MenuArchiveUI menuGraphic = _menu.canvas.GetComponent<Reconstruction.UGUI.MenuArchiveUI> ();
			
			if( menuGraphic != null)
			{
				SetUpMenu(menuGraphic);
			}
			else
			{
				Debug.LogWarning("the menu " + _menu.name + " no has a menu with graphic component.");
			}
		}
		
		void SetUpMenu(Reconstruction.UGUI.MenuArchiveUI graphicComponent)
		{
			graphicComponent.ShowUnlockeableObject(unlockableObjects.GetObjectFromId(selectedObjectId));
		}
	}
}
