/*
 * Starts or stops head turning on a character through its HeadLookController. AssignValues
 * resolves the character and target from parameters or constant IDs. Run then swaps in the player
 * for either role when its flag is set, and either aims the controller at the target or disables
 * it. The timing and waiting are left to base.Run.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AC
{
	public class ActionHeadTurning : Action
	{
		public enum HeadLookState
		{
			Start = 0, Stop = 1
		}

		
		public Char target;
		public Char character;
		
		public Vector3 headturnOffset = Vector3.zero;
		public bool isPlayer;

		
		public HeadLookState lookState;
		public int targetParameterID = -1;
		public int charParameterID = -1;
		
		public bool targetIsPlayer;
		public int targetConstantID = 0;
		public int charConstantID = 0;
		
		public ActionHeadTurning ()
		{
			this.isDisplayed = true;
			this.category = ActionCategory.Character;
			this.title = "Head Turning";
		}

		/// <summary>
		/// Runs before Run, so a player flag checked in SetUpTargets overrides whatever character
		/// or target was resolved here.
		/// </summary>
		public override void AssignValues (List<ActionParameter> parameters)
		{
			target = AssignFile <Char>( parameters, targetParameterID, targetConstantID, target);
			character = AssignFile <Char>( parameters, charParameterID, charConstantID, character);

		}

		public override float Run ()
		{
			// Only works when the dialog and state handler exist and the action isn't already
			// running, so repeat calls while running only reach base.Run.
			if (KickStarter.dialog && KickStarter.stateHandler && !isRunning ) {
				
				SetUpTargets();

				if (lookState == HeadLookState.Start) {
					SetTarget();
				} else {
					StopHeadLook();
				}
			}

			return base.Run ();
		}

		void SetUpTargets()
		{
			if (isPlayer) {
				character = KickStarter.player;
			}

			if (targetIsPlayer) {
				target = KickStarter.player;
			}
		}

		void SetTarget()
		{	
			// Only the character is checked for its component; a null character isn't guarded
			// against here.
			HeadLookController headLookCtrl = character.GetComponent<HeadLookController> ();
			
			if (headLookCtrl == null) {
				Debug.Log ("This character need the component HeadLookController");
				return;
			}

			if (target == null) {
				Debug.LogWarning ("Action Head Turning: Target null");
				return;
			}

			headLookCtrl.enabled = true;
			// The target position is sampled once, so a target that moves afterwards isn't
			// followed. For example, a target at (0,1,0) with offset (0,0.5,0) gives a look point
			// of (0,1.5,0).
			headLookCtrl.target = target.transform.position + headturnOffset;
		}

		void StopHeadLook()
		{
			HeadLookController headLookCtrl = character.GetComponent<HeadLookController> ();
			
			if (headLookCtrl == null) {
				Debug.Log ("This character need the component HeadLookController");
				return;
			}

			// Disabling the controller comes before zeroing its look point, which clears it for
			// the next Start.
			headLookCtrl.enabled = false;
			headLookCtrl.target = Vector3.zero;
		}

	}
}
