/*
 * Asset that pairs a chapter number, limited to 1 to 100 in the inspector, with the names of its
 * scenes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Reconstruction.Dbg.Detail
{
	public class ChapterSceneList : ScriptableObject 
	{
		[Range(1, 100)]
		[SerializeField] int chapterNumber = 1;
		[SerializeField] List<string> sceneNames = new List<string>();

		public int ChapterNumber
		{
			get{ return this.chapterNumber; }
		}

		/// <summary>
		/// Returns the asset's own list, so changes made through it alter the stored scene names.
		/// </summary>
		public List<string> Scenes
		{
			get{ return this.sceneNames; }
		}
	}
}
