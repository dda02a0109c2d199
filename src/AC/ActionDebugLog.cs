/*
 * Writes a message to the Unity console at the first Run call, then pauses for defaultPauseTime
 * and finishes on the second call.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionDebugLog : Action
	{
		public string message;
		public LogType logType; 
		
		public ActionDebugLog ()
		{
			this.title = "Debug Log";
		}
		
		public override float Run ()
		{
			if(isRunning == false)
			{
				isRunning = true;
				
				ShowLogMessage();
				
				return defaultPauseTime;
			}
			else
			{
				isRunning = false;
				return 0f;
			}
		}
		
		/// <summary>
		/// Every log type goes through Debug.Log; only the colored rich-text prefix (blue, yellow
		/// or red) tells them apart.
		/// </summary>
		void ShowLogMessage()
		{
			switch (logType)
			{
			case LogType.Normal:
				 Debug.Log("<color=blue>AC Log => </color>" + message);
				break;
				
			case LogType.Warning:
				 Debug.Log("<color=yellow>AC Warning => </color>" + message);
				break;
				
			case LogType.Error:
				 Debug.Log("<color=red>AC Error => </color>" + message);
				break;
			}
		}
		
		/// <summary>
		/// The explicit values 0 to 2 are what gets serialized, so reordering members would change
		/// saved choices.
		/// </summary>
		public enum LogType  {
			Normal = 0,
			Warning = 1,
			Error = 2
		};
	}
}
