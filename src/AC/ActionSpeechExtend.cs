/*
 * Extends a speech action with a facial expression image and an optional subtitle background.
 * Before the base speech starts, Run finds the menus named "FacialExpression" and "Subtitles",
 * gets their UI components from the canvases, and feeds them sprites loaded from Resources assets
 * by ID. When a menu or component is missing, that part is skipped with a warning or silently, and
 * the speech still plays.
 */
using UnityEngine;

namespace AC
{
	[System.Serializable]
	public class ActionSpeechExtend : ActionSpeech
	{
		public bool shouldBeShowFacialExpression = false;
		public bool changeSubtitleBackground = false;

		public CharacterTypeId characterType;
		public ExpressionTypeId expressionType;
		public SubtitleBackgroundId subtitleBackgroundId;

		public ActionSpeechExtend ()
		{
			this.isDisplayed = true;
			this.category = ActionCategory.Dialogue;
			this.title = "Play speech extend";
			this.description = "Makes a Character talk, or – if no Character is specified – displays a message. Subtitles only appear if they are enabled from the Options menu. A 'thinking' effect can be produced by opting to not play any animation. Custom background and expressions";
			this.lineID = -1;
		}

		public override float Run ()
		{
			// Only before the speech starts running, so the UI is set once per line and not every
			// frame.
			if (KickStarter.dialog && KickStarter.stateHandler && !isRunning ) {
				SetUpFacialExpression ();
				if (changeSubtitleBackground)
					SetUpSubtitleBackground ();
			}
				
			return base.Run ();
		}

		void SetUpFacialExpression()
		{
			// A missing menu skips the expression setup silently, while a missing component logs a
			// warning.
			Menu facialExpressionMenu = PlayerMenus.GetMenuWithName ("FacialExpression");
			
			if (facialExpressionMenu != null) 
			{
				TrySetFacialExpressionUI(facialExpressionMenu);
			}
		}

		void TrySetFacialExpressionUI(Menu _menu)
		{
			Reconstruction.UGUI.FacialExpressionUI facialExpression = _menu.canvas.GetComponent<Reconstruction.UGUI.FacialExpressionUI> ();
			
			if (facialExpression == null) 
			{
				Debug.LogWarning("the menu " + _menu.name + " no has a menu with facial expression.");
				return;
			}

			SetFacialExpressionUI(facialExpression);
		}
		
		void SetFacialExpressionUI(Reconstruction.UGUI.FacialExpressionUI facialExpression)
		{
			// When the expression is turned off the sprite is hidden rather than left over from
			// the previous line.
			if(shouldBeShowFacialExpression) 
			{
				facialExpression.ShowSprite(GetSpriteExpression());
			} 
			else 
			{
				facialExpression.HideSprite();
			}
		}

		Sprite GetSpriteExpression()
		{
			// Loads the asset on each call; the character and expression type pair selects the
			// image.
			CharactersExpressions charactersExpressions = Resources.Load ("CharactersExpressions") as CharactersExpressions;
			return charactersExpressions.GetExpressionByIds(characterType, expressionType).Image;
		}

		/// <summary>
		/// Runs only when changeSubtitleBackground is set; otherwise the background stays as it is.
		/// </summary>
		void SetUpSubtitleBackground()
		{
			Menu subtitlesMenu = PlayerMenus.GetMenuWithName ("Subtitles");
			
			if (subtitlesMenu != null) {
				TryToChangeSubtitleBackground(subtitlesMenu);
			}
		}
		
		void TryToChangeSubtitleBackground(Menu _menu)
		{
			// The subtitle controller must sit on the same object as the menu's canvas.
			SubtitleMenu subtitleMenu = _menu.canvas.GetComponent<SubtitleMenu> ();
			
			if (subtitleMenu == null) 
			{
				Debug.LogWarning("the menu " + _menu.name + " no has subtitle menu controller.");
				return;
			}

			SetSubtitleBackground (subtitleMenu);
		}
		
		void SetSubtitleBackground(SubtitleMenu subtitleMenu)
		{
			subtitleMenu.SetImageBackground (GetSpriteSubtitleBackground ());
		}
		
		Sprite GetSpriteSubtitleBackground ()
		{
			// The background ID picks the sprite from the asset loaded from Resources under
			// "SubtitleBackgrounds".
			SubtitleBackgrounds subtitleBackground = Resources.Load ("SubtitleBackgrounds") as SubtitleBackgrounds;
			return subtitleBackground.GetBackgroundById(subtitleBackgroundId).Image;
		}
	}
}
