/*
 * Asset loaded from Resources under ASSET_NAME and cached in a static field. It exposes the
 * EnabledLogs table and the color lookup that FormattedLogger uses.
 */
using UnityEngine;

namespace Utils.Debugger.Detail
{
	public class LoggerSettings : ScriptableObject
	{
		public const string ASSET_NAME = "LoggerSettings";

		private static LoggerSettings instance;

		[SerializeField]
		private EnabledLogs enabledLogs;

		public static LoggerSettings Instance
		{
			get
			{
				if (instance == null)
				{
					// While the asset cannot be loaded, instance stays null and each access tries
					// the load again.
					instance = Resources.Load(ASSET_NAME) as LoggerSettings;
				}
				return instance;
			}
		}

		public EnabledLogs EnabledLogs
		{
			get {
				return enabledLogs;
			}
		}
		public LoggerColors FindColor(DebugLogType type)
		{
			return enabledLogs.FindColor(type);
		}
	}
}
