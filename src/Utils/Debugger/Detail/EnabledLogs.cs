/*
 * Per-log-type settings. A type with no LogItem is enabled and uses defaultColor. Otherwise the
 * first matching LogItem decides both whether it shows and its color.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utils.Debugger.Detail
{
	[System.Serializable]
	public class EnabledLogs
	{
		[SerializeField]	
		private LoggerColors defaultColor;

		[SerializeField]
		private List<LogItem> items;


		public bool IsEnabled(DebugLogType suppressType)
		{
			LogItem item = items.Find( c => c.type == suppressType );
			if( item != null )
			{
				return item.isActive;
			}
			return true;
		}

		public LoggerColors FindColor(DebugLogType type)
		{
			LogItem item = items.Find( c => c.type == type );
			if( item != null )
			{
				return item.color;
			}
			return defaultColor;
		}
	}
}
