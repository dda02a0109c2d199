/*
 * Static entry point for event tracking. It loads the AnalyticsConfig asset from Resources on
 * first use. Each event is then either appended to a LocalTracker file at the config's path or
 * sent to Unity Analytics, never both. TrackEvent also logs each event under
 * DebugLogType.Tracking.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using Utils.Debugger;

namespace Reconstruccion.EventTracker
{
	public class EventTrackerHelper
	{
		private static LocalTracker localTracker;
		private static AnalyticsConfig config;

		private static AnalyticsConfig Config
		{
			get
			{
				if (config == null)
				{
					config = Resources.Load("AnalyticsConfig") as AnalyticsConfig;
				}

				return config;
			}
		}

		private static LocalTracker LocalTracker
		{
			get
			{
				if (localTracker == null)
				{
					// Created on first use with the path from the config at that moment.
					localTracker = new LocalTracker(Config.Path);
				}
				return localTracker;
			}
		}

		public static string GetPath()
		{
			return Config.Path;
		}

		public static void TrackEvent(string customEventName, Dictionary<string, object> eventData)
		{
			// A null dictionary is replaced so LogData can enumerate it and the event is still
			// stored or sent.
			if (eventData == null)
			{
				eventData = new Dictionary<string, object>();
			}

            LogData(customEventName, eventData);
			
			if (Config.ShouldStoreLocal)
			{
				LocalTracker.SaveWithParametersToDisk(customEventName, eventData);
				// Returning here keeps locally stored events from also being sent to Analytics.
				return;
			}

			Analytics.CustomEvent(customEventName, eventData);
		}

		public static void TrackSceneLoaded(string scene)
		{
			// Loads of the "Menu" scene are never recorded.
			if (scene == "Menu")
				return;

			if (Config.ShouldStoreLocal)
			{
				LocalTracker.SaveWithParametersToDisk("Scene Loaded " + scene, null);
				return;
			}

			// The remote event name differs from the local one, "Scene Loaded X" locally against
			// "Scene X loaded" here.
			Analytics.CustomEvent("Scene " + scene + " loaded");
		}

		public static void Reset()
		{
			// Only the local file is cleared; nothing already sent to Analytics is affected.
			if(Config.ShouldStoreLocal)
				LocalTracker.Delete();
		}

		private static void LogData( string customEventName, Dictionary<string, object> eventData )
		{
			string data = string.Empty;

			foreach (KeyValuePair<string, object> keyValue in eventData)
			{
				data += "| "  + keyValue.Key + " = " + keyValue.Value + " |";
			}
			Utils.Debugger.Logger.Log( customEventName + ": " + data, DebugLogType.Tracking );
        }
	}
}
