/*
 * Connects AC events and scene loads to EventTrackerHelper. Hotspot interactions and inventory
 * additions become tracked events, and every scene load is reported. The text of the latest speech
 * line is kept so TrackConversationOption can use it as the name of a dialogue-choice event.
 * Handlers are attached in Awake and detached in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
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
			// to the static events.
			EventManager.OnStartSpeech += StartedSpeech;
			EventManager.OnHotspotInteract += OnHotspotInteracted;
			EventManager.OnInventoryAdd += OnInventoryAdded;
			SceneManager.sceneLoaded += SceneLoaded;
		}

		private void OnHotspotInteracted(Hotspot hotspot, Button button)
		{
			// The event name comes from the hotspot's GameObject name; null data is replaced
			// inside TrackEvent.
			EventTrackerHelper.TrackEvent( hotspot.name + " Hotspot activated", null );
		}

		private void StartedSpeech( Char speakingCharacter, string speechText, int lineID )
		{
			// Nothing is tracked here; the text is only kept until the next speech line replaces
			// it.
			lastMessageBeforeConversation = speechText;
		}

		private void OnInventoryAdded(InvItem invItem, int amount = 1)
		{
			Dictionary<string, object> attributes = new Dictionary<string, object>();
			// Adding three of an item named Coin gives the event "Item Coin has been added" with
			// Amount 3.
			attributes.Add("Amount", amount);
			EventTrackerHelper.TrackEvent( "Item " + invItem.label + " has been added", attributes );
		}

		private void OnDestroy()
		{
			EventManager.OnStartSpeech -= StartedSpeech;
			EventManager.OnHotspotInteract -= OnHotspotInteracted;
			EventManager.OnInventoryAdd -= OnInventoryAdded;
			SceneManager.sceneLoaded -= SceneLoaded;
		}

		private void SceneLoaded( Scene scene, LoadSceneMode loadMode)
		{
			EventTrackerHelper.TrackSceneLoaded(scene.name);
		}
	}
}
