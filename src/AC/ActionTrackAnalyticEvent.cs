/*
 * Sends a named custom analytics event, once, on the first Run call. The serialized key/value list
 * is turned into a dictionary and passed to EventTrackerHelper.TrackEvent; the second call ends
 * the action.
 */
using UnityEngine;
using System.Collections.Generic;
using Reconstruccion.EventTracker;

namespace AC
{
	[System.Serializable]
	public class ActionTrackAnalyticEvent : Action
	{
		public string eventName;
		public int listSize;
		public EventDataList eventDataList;
		
		public ActionTrackAnalyticEvent ()
		{
			this.isDisplayed = true;
			this.title = "Analytics/Custom Event";
		}
		
		public override float Run ()
		{
			if(isRunning == false)
			{
				isRunning = true;

				TrackEvent();

				return defaultPauseTime;
			}
			else
			{
				isRunning = false;
				return 0f;
			}
		}

		void TrackEvent()
		{
			EventTrackerHelper.TrackEvent (eventName, ConvertDataListToDictionary(eventDataList));
		}

		Dictionary<string, object> ConvertDataListToDictionary(EventDataList eventDataList)
		{
			// A fresh dictionary per event, so values from earlier events don't carry over.
			Dictionary < string, object > dictionary = new Dictionary<string, object> ();

			for (int i = 0; i < eventDataList.list.Count; i++) 
			{
				// Dictionary.Add throws on a repeated or null key, so every key in the list must
				// be unique and set; with the keys "level" and "level", the event isn't sent.
				dictionary.Add(eventDataList.list[i].key, eventDataList.list[i].value);
			}

			return dictionary;
		}
	}
}
