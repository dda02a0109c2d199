/*
 * IMGUI debug panel that shows data read from the analytics event file. A toggle button starts a
 * coroutine that loads the file from a URL or from disk. BuildData then splits it into scene-load
 * counts and conversation options. OnGUI draws a full-screen backdrop, a scrolling column of
 * buttons whose names pick the data to show, and a scrolling label with that text. The parsed
 * collections stay null until a load finishes.
 */
using UnityEngine;
using System.Collections;
using Reconstruccion.EventTracker;
using System.Collections.Generic;

namespace Reconstruction.Dbg.Detail
{
	[System.Serializable]
	public class AnalyticsCheats
	{
		[SerializeField] Texture 	aTexture;
		
		[SerializeField] Rect rectView;
		[SerializeField] Rect rectArea;
		
		[SerializeField] Rect rectView2;
		[SerializeField] Rect rectArea2;
		
		[SerializeField] string[] buttons;
		
		/// <summary>
		/// Scroll offsets are kept between frames, since IMGUI returns the new position from each
		/// scope.
		/// </summary>
		private Vector2 scrollPosition = Vector2.zero;
		private string information = string.Empty;
		private string myData = string.Empty;
		
		private Vector2 scrollPosition2 = Vector2.zero;
		
		private bool isVisible = false;
		private Dictionary<string, int> sceneLoaded;
		private List<string> options;
		
		
		public bool IsVisible
		{
			get{ return isVisible; }
		}
		
		public void DrawAnalyticsFileButton (MonoBehaviour executer, float width = 200, float height = 50)
		{
			Color defaultColor = GUI.backgroundColor;
			
			GUI.backgroundColor = isVisible ? Color.red : Color.cyan;
			
			string buttonText = isVisible ? "Close" : "Open";
			
			// The file is loaded only when opening and a MonoBehaviour is supplied to run the
			// coroutine, so the button drawn inside OnGUI with null can only close the panel.
			if (GUILayout.Button (buttonText + " Analytics File", GUILayout.Width (width), GUILayout.Height (height))) {
				
				if( !IsVisible && executer != null)	
				{
					executer.StartCoroutine(OpenFile());
				}
				
				isVisible = !isVisible;
			}
			
			// Restores the previous color so later controls aren't tinted.
			GUI.backgroundColor = defaultColor;
		}
		
		public void OnGUI ()
		{
			if (!IsVisible)
				return ;
			
			// Draws the backdrop before the layout so it sits behind every control.
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), aTexture, ScaleMode.ScaleAndCrop);
			
			GUILayout.BeginHorizontal (GUILayout.Width(200));
			GUILayout.Space (20);
			GUILayout.BeginVertical ();
			GUILayout.Space (10);
			DrawAnalyticsFileButton (null);
			DrawScrollView ();
			GUILayout.EndVertical ();
			GUILayout.EndHorizontal ();
			
			GUILayout.BeginHorizontal ();
			GUILayout.BeginVertical ();
			DrawScrollContent ();
			GUILayout.EndVertical ();
			GUILayout.EndHorizontal ();
		}
		
		void DrawScrollView ()
		{
			// Each button takes 50 pixels plus 10 of spacing, hence 60 per button, and rectArea.y
			// is added. For example, 3 buttons with y = 10 give a content height of 190.
			rectArea.height = buttons.Length * 60;
			rectArea.height += rectArea.y;
			
			using (var areaScope = new GUI.ScrollViewScope (rectView, scrollPosition, rectArea)) {
				
				var color = GUI.backgroundColor;
				GUI.backgroundColor = Color.green;
				
				scrollPosition = areaScope.scrollPosition;
				
				for (int i = 0; i < buttons.Length; i++) {
					
					if (GUILayout.Button (buttons[i], GUILayout.Width (200), GUILayout.Height (50))) {
						ShowContent (buttons[i]);
					}
					
					GUILayout.Space (10);
				}
				
				GUI.backgroundColor = color;
			}
		}
		
		void DrawScrollContent ()
		{
			using (var scopes = new GUI.ScrollViewScope (rectView2, scrollPosition2, rectArea2)) {
				scrollPosition2 = scopes.scrollPosition;
				GUI.Label (new Rect (0, 0, 400, 1000), myData);
			}
		}
		
		void ShowContent (string name)
		{
			// Checked in this order, so a name containing both words shows conversations; other
			// names leave the text unchanged.
			if (name.Contains ("Conversations")) {
				myData = GetConversations ();
			} else if (name.Contains ("Scenes")) {
				myData = GetScenes ();
			}
		}
		
		string GetConversations ()
		{
			string data = string.Empty;
			
			foreach (string o in this.options) {
				data += o + '\n';
			}
			
			
			return data;
		}
		
		string GetScenes ()
		{
			string data = string.Empty;
			
			foreach (KeyValuePair<string, int> o in this.sceneLoaded) {
				// One line per scene, count first. For example, two loads of "Intro" give "2
				// Intro".
				data += o.Value + " " + o.Key + '\n';
			}
			
			return data;
		}
		
		IEnumerator OpenFile () 
		{
			string filePath = EventTrackerHelper.GetPath ();

			// Paths with a scheme separator are fetched with WWW, which platforms with packaged
			// files need; the others are read from disk.
			if (filePath.Contains ("://")) 
			{
				WWW www = new WWW (filePath);
				yield return www;
				this.information = www.text;
			}
			else
			{
				// Nothing stored yet, or local storage off: the file is missing and the lists are empty.
				this.information = System.IO.File.Exists (filePath) ? System.IO.File.ReadAllText (filePath) : string.Empty;
			}

			// Runs after either kind of load, so the lists are rebuilt each time the panel opens.
			BuildData ();
		}
		
		void BuildData ()
		{
			// Entries in the file are separated by "****"; an empty file yields one empty chunk,
			// which matches neither marker.
			string[] splitData = information.Split (new string[]{"****"}, System.StringSplitOptions.None);
			
			// New collections on each build, so reopening doesn't double the counts.
			sceneLoaded = new Dictionary<string, int>();
			options = new List<string> ();
			
			foreach (var item in splitData) {
				// A chunk with both markers counts as a scene load only.
				if (item.Contains ("*Scene Loaded ")) {
					AddElementToScene (item);
				} else if (item.Contains ("Option : ")) {
					AddElementToOptions (item);
				}
			}
		}
		
		void AddElementToOptions (string element)
		{
			// Options keep the full chunk text, marker included, in file order and with repeats.
			if (!sceneLoaded.ContainsKey (element))
				options.Add (element);
		}
		
		void AddElementToScene (string element)
		{
			// The scene name alone, without the marker, the line breaks around it or the file's
			// header, is the key, so repeated loads count up: two loads of one scene give 2.
			string cleanData = element.Substring (element.IndexOf ("*Scene Loaded ") + "*Scene Loaded ".Length).Trim ();
						
			if (sceneLoaded.ContainsKey (cleanData)) {
				sceneLoaded [cleanData] += 1;
			} else {
				sceneLoaded.Add (cleanData, 1);
			}
		}
	}
}
