/*
 * When a dialogue option is clicked, sends an event named after the last speech line stored in
 * TrackerAnalytics. The event carries the option's full text and its first character.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Reconstruccion.EventTracker.UI
{
	public class TrackConversationOption : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		private Text text;

		private TrackerAnalytics tracker;

		private void OnEnable()
		{
			// Searched again on every enable, so a tracker added later can still be found.
			tracker = FindObjectOfType<TrackerAnalytics>();
			if(tracker == null)
			{
				Debug.LogError("There is no " + typeof(TrackerAnalytics).ToString() + " added in the scene");
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			Dictionary<string, object> conversation = new Dictionary<string, object>();
			// The first character serves as the option label, for example "2" from "2. Yes"; the
			// text must not be empty.
			string option = text.text.Substring(0, 1);
			conversation.Add("Text", text.text);
			conversation.Add("Option", option);

			// Without a tracker the click is not recorded.
			if (tracker != null)
			{
				EventTrackerHelper.TrackEvent(tracker.LastMessageBeforeConversation, conversation);
			}
		}
	}
}
