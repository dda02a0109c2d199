/*
 * Starts a puzzle game and holds the action list until the puzzle controller stops reporting
 * itself active.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionStartPuzzle : Action
	{	
		public PuzzleController puzzleController;
		
		public ActionStartPuzzle ()
		{
			this.title = "Play Puzzle";
		}
		
		public override float Run ()
		{	
			if(isRunning == false)
			{
				isRunning = true;
				if(puzzleController != null)
				{
					// StartGame runs once, on the first call; the later calls only poll IsActive.
					puzzleController.StartGame();	
				}
				return defaultPauseTime;
			}
			else
			{
				// With no controller the action ends on the second call, after one pause.
				if(puzzleController != null && puzzleController.IsActive)
				{
					return defaultPauseTime;
				}
				
				isRunning = false;
				return 0f;
			}
		}
	}
}
