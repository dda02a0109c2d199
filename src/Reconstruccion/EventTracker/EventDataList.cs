/*
 * Serializable list of string key/value pairs, with helpers to append an empty pair or remove one
 * by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Reconstruccion.EventTracker
{
	[System.Serializable]
	public class EventDataList
	{
		[Serializable]
		public class EventData
		{
			public string key;
			public string value;
		}

		/// <summary>
		/// Starts empty; the 1 is only the initial capacity.
		/// </summary>
		public List<EventData> list = new List<EventData>(1);

        public void AddNew()
		{
			list.Add(new EventData());
		}

		public void Remove(int index)
		{
			list.RemoveAt(index);
		}
	}
}
