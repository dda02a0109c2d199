/*
 * Sets a GameObject active or inactive, pausing once before the action ends.
 */
using System;
using UnityEngine;

namespace AC
{
	[Serializable]
	public class SetActiveAction : Action
	{
		public GameObject objectToActivate;
		public bool isActive;
		
		public SetActiveAction ()
		{
			this.isDisplayed = true;
			this.title = "GameObject: Set Active";
		}
		
		public override float Run ()
		{
			// Runs on both calls, so the state is applied twice; there is no null check on the
			// object.
			objectToActivate.SetActive (isActive);
			
			if(isRunning == false)
			{
				isRunning = true;
				return defaultPauseTime;
			}
			else
			{
				isRunning = false;
				return 0f;
			}
		}
	}
}
