/*
 * Asset that holds the analytics settings: whether events go to a local file, and that file's name
 * under persistentDataPath.
 */
using UnityEngine;

namespace Reconstruccion.EventTracker
{
	public class AnalyticsConfig : ScriptableObject
	{
		[SerializeField]
		private bool shouldStoreLocal;

		[SerializeField]
		private string path = "Analytics.txt";

		public string Path
		{
			get
			{
				return Application.persistentDataPath + "/" + path;
			}
		}

		public bool ShouldStoreLocal
		{
			get
			{
				return shouldStoreLocal;
			}
		}
	}
}
