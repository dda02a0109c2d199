/*
 * Shows or hides a GameObject in one Run call that returns 0, so the action never waits.
 * AssignValues first replaces the object from a parameter or constant ID when set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	[System.Serializable]
	public class ActionSetActive : Action {
		
		public int constantID;
		public int parameterID = -1;
		
		public GameObject obToAffect;
		public bool isActive;
		
		public ActionSetActive ()
		{
			this.isDisplayed = true;
			this.category = ActionCategory.Object;
			this.title = "Set Active";
			this.description = "Enable or Disable a GameObject";
		}
		
		public override void AssignValues (List<ActionParameter> parameters)
		{
			obToAffect = AssignFile(parameters, parameterID, constantID, obToAffect);
		}

		public override float Run ()
		{
			// Unity's bool test on a GameObject also treats a destroyed object as absent.
			if (obToAffect){
				obToAffect.SetActive (isActive);
			}
			return 0f;
		}
	}
}
