/*
 * Static logging facade. The first call builds one FormattedLogger from LoggerSettings.Instance,
 * and every call forwards to it, with or without a context object.
 */
using System;
using Utils.Debugger.Detail;

namespace Utils.Debugger
{
	public abstract class Logger
	{
		#region DependencyInjections
		private static FormattedLogger formattedLogger;

		private static FormattedLogger FormattedLogger
		{
			get {
				if( formattedLogger == null )
				{
					// The settings are captured once here; later calls reuse the same logger and
					// settings.
					formattedLogger = new FormattedLogger( LoggerSettings.Instance );
				}
				return formattedLogger;
			}
		}
		#endregion

		public static void Log(object message, DebugLogType messageType)
		{
			FormattedLogger.Log(message, messageType);
		}

		public static void Log(object message, UnityEngine.Object context, DebugLogType messageType)
		{
			FormattedLogger.Log(message, context, messageType);
		}
	}
}
