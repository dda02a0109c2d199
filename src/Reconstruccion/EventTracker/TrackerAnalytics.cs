using System.Collections.Generic;
using UnityEngine;
using Ink.Runtime;
using AC;
using UnityEngine.SceneManagement;

namespace Reconstruccion.EventTracker
{
	public class TrackerAnalytics : MonoBehaviour
	{
		private string lastMessageBeforeConversation;

		public string LastMessageBeforeConversation {
			get {
				return lastMessageBeforeConversation;
			}
		}

		private void Awake()
		{
			// Paired with the removal in OnDestroy so a destroyed tracker is not left subscribed
			// to the static event.
			EventManager.OnStartSpeech += StartedSpeech;
		}

		private void OnHotspotInteracted(Hotspot hotspot, Button button)
		{
			EventTrackerHelper.TrackEvent( hotspot.name + " Hotspot activated", null );
		}

		private void StartedSpeech( Char speakingCharacter, string speechText, int lineID )
		{
			// Kept so a chosen dialogue option can be recorded under the line spoken just before
			// it.
			lastMessageBeforeConversation = speechText;
		}

		private void OnInventoryAdded(InvItem invItem, int amount = 1)
		{
			Dictionary<string, object> attributes = new Dictionary<string, object>();
			attributes.Add("Amount", amount);
			EventTrackerHelper.TrackEvent( "Item " + invItem.label + " has been added", attributes );
		}

		private void OnDestroy()
		{
			EventManager.OnStartSpeech -= StartedSpeech;
		}

		private void SceneLoaded( Scene scene, LoadSceneMode loadMode)
		{
			EventTrackerHelper.TrackSceneLoaded("Scene Loaded " + scene.name);
		}
	}
}
