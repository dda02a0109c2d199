/*
 * Sets whether a puzzle controller is active, once, on the first Run call; that call pauses for
 * defaultPauseTime and the second call returns 0 to end the action.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionActivatePuzzle : Action
	{
		public PuzzleController puzzleController;
		public bool isActive;
		
		public ActionActivatePuzzle ()
		{
			this.title = "Activate Puzzle";
		}
		
		public override float Run ()
		{
			if(isRunning == false)
			{
				isRunning = true;
				// With no controller assigned, the action still pauses and ends as usual, without
				// changing anything.
				if(puzzleController != null)
				{
					puzzleController.IsActive = isActive;
				}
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
