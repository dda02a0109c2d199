/*
 * Completes a named level objective: AssignValues first resolves the objectives container, then
 * the first Run call asks it to complete the objective and pauses, and the second call ends the
 * action.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionCompleteObjective : Action
	{
		public  int constantID = 0;
		public int parameterID = -1;
		
		public Reconstruction.LevelObjectives objectivesContainer;
		public string selectedObjectiveName;
		public int selectedObjectiveIndex;
		
		public ActionCompleteObjective ()
		{
			this.title = "Level/Complete Objective";
		}
		
		public override void AssignValues (List<ActionParameter> parameters)
		{	
			
			// Takes the container from the parameter at parameterID or the object with constantID
			// when either applies, and otherwise keeps the assigned field.
			objectivesContainer = AssignFile<Reconstruction.LevelObjectives>(parameters, parameterID, constantID, objectivesContainer);
		}
		
		public override float Run ()
		{
			if(isRunning == false)
			{
				isRunning = true;
				if(objectivesContainer != null)
				{
					// Goes by the stored objective name, so renaming an objective in the container
					// stops this action from matching it.
					objectivesContainer.TryCompleteObjective(selectedObjectiveName);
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
