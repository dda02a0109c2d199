/*
 * Filters messages by type through LoggerSettings and prints them with Debug.Log, prefixed by the
 * time since startup. The editor gets a rich-text line with the type in its configured color.
 * Builds get a tab-separated time, type and message.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Utils.Debugger.Detail
{
	public class FormattedLogger
	{
		private LoggerSettings settings;

		public FormattedLogger( LoggerSettings settings )
		{
			this.settings = settings;
		}

		public void Log(object message, DebugLogType messageType)
		{
			if( settings.EnabledLogs.IsEnabled(messageType) )
			{
				Debug.Log( GetLogStr(message, messageType) );
			}
		}

		public void Log(object message, UnityEngine.Object context, DebugLogType messageType)
		{
			if( settings.EnabledLogs.IsEnabled(messageType) )
			{
				Debug.Log( GetLogStr(message, messageType), context );
			}
		}

		private string GetLogStr( object msg, DebugLogType type)
		{
			string template = string.Empty;
			if (Application.isEditor)
			{
				// For example "[12.35] <color=Red>Tracking:</color> msg", where the color name
				// comes from the enum's ToString.
				template = "[{0}] <color={1}>{2}:</color> {3}\n";
				LoggerColors color = settings.FindColor(type);
				return string.Format(template, GetElapsedTime(), color.ToString(), type, msg);
			}
			else
			{
				template = "{0}\t{1}\t{2}";
				return string.Format(template, GetElapsedTime(), type, msg);
			}
		}

		private string GetElapsedTime()
		{
			// Real seconds since startup, rounded to two decimals: 12.3456 becomes 12.35.
			return Math.Round(Time.realtimeSinceStartup, 2).ToString();
		}
	}
}
