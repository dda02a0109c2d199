/*
 * Fills a UI Text with the value of a variable for the current language, on the first Run call,
 * then pauses and ends on the second call.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AC
{
	[System.Serializable]
	public class ActionLocalizateText : Action 
	{	
		public Text textController;
		public int variableId = -1;

		public ActionLocalizateText ()
		{ 
			title = "Localizate Text";
		}
		
		public override float Run ()
		{	
			if(isRunning == false)
			{
				isRunning = true;
				// The default variableId of -1 leaves the text unchanged, and so does any negative
				// id.
				if(textController != null && variableId >= 0)
				{
                	textController.text = KickStarter.variablesManager.GetVariable(variableId).GetValue(Options.GetLanguage());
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
