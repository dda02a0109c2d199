/*
 * Serializable entry: whether one log type is shown, and its color.
 */
using System;
using UnityEngine;

namespace Utils.Debugger.Detail
{
	[System.Serializable]
	public class LogItem
	{
		public bool isActive;

		public DebugLogType type;

		public LoggerColors color;
	}
}
