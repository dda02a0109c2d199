/*
 * Appends tracked events to a plain-text file at a fixed path. The file gets a header the first
 * time it is written. Each event becomes a block: the event name after "*", one tab-indented "key
 * : value" line per parameter, and a closing "****" line.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace Reconstruccion.EventTracker
{
	public class LocalTracker
	{
		private string filePath;

		public LocalTracker(string filePath)
		{
			this.filePath = filePath;
		}

		public void SaveWithParametersToDisk (string customEventName, Dictionary<string, object> eventData)
		{
			CreateFileIfDoesntExist();
			// For "Door" with {Amount: 1} the block reads "*Door", then "\tAmount : 1", then
			// "\t****".
			string data = "*" + customEventName + CreateNewLine(1) + "\t";
			data += AddParameters(customEventName, eventData);
			data += "****" + CreateNewLine(1);

			File.AppendAllText(filePath, data);
		}

		public void Delete()
		{
			if( File.Exists( filePath ) )
			{
				File.Delete( filePath );
			}
		}
		
		#region PrivateMethods

		private void CreateFileIfDoesntExist()
		{
			if (!File.Exists(filePath))
			{
				// Writing the header only when the file is absent keeps earlier events, since
				// later writes append.
				File.WriteAllText(filePath, "Analitycs" + CreateNewLine(3));
			}
		}
		
		private string AddParameters(string customEventName, Dictionary<string, object> eventData)
		{
			string allParameters = string.Empty;

			// Null data, as TrackSceneLoaded passes, yields a block with no parameter lines.
			if (eventData != null)
			{

				foreach (KeyValuePair<string, object> keyValue in eventData)
				{
					allParameters += keyValue.Key + " : " + keyValue.Value + CreateNewLine(1) + "\t";
				}
			}

			return allParameters;
		}

		private string CreateNewLine(int count = 1)
		{
			string lineBreaks = string.Empty;
			for (int i = 0; i < count; i++)
			{
				lineBreaks += System.Environment.NewLine;
			}

			return lineBreaks;
		}
		#endregion
	}
}
