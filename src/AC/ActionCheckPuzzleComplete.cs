/*
 * Branches an action list on whether a puzzle is complete: Run only pauses once, and the branch
 * result comes from CheckCondition.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionCheckPuzzleComplete : ActionCheck
	{
		public PuzzleController puzzleController;
		
		public ActionCheckPuzzleComplete ()
		{
			this.title = "Check Puzzle";
		}
		
		public override float Run ()
		{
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
		
		public override bool CheckCondition ()
		{
			// With no controller assigned, the result falls back to the base ActionCheck's
			// condition and not to false.
			if(puzzleController != null)
			{
				return puzzleController.PuzzleComplete;
			}
			
			return base.CheckCondition ();
		}
	}
}
