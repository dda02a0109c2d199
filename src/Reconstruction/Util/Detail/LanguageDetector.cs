/*
 * At Start, sets the AC language from the device language. If it equals defaultLanguage, the
 * language named "Original" is chosen. Otherwise the runtime language whose name matches
 * alternativeLanguage is chosen.
 */
using AC;
using UnityEngine;

namespace Reconstruction.Util.Detail
{
	public class LanguageDetector : MonoBehaviour
	{
		[SerializeField]
		private SystemLanguage defaultLanguage;

		[SerializeField]
		private SystemLanguage alternativeLanguage;

		private void Start()
		{
			if( IsSystemLanguageEqualTo(defaultLanguage) )
			{
				SetLanguage( GetLanguageIndexAC( "Original" ) );
				return;
			} 

			SetLanguage( GetLanguageIndexAC( alternativeLanguage.ToString() ) );
		}

		private bool IsSystemLanguageEqualTo(SystemLanguage language)
		{
			return Application.systemLanguage == language;
		}

		#region ActionsManager
		private int GetLanguageIndexAC(string language)
		{
			// Linear search by name; returns -1 when no runtime language matches.
			for (int i = 0; i < KickStarter.runtimeLanguages.Languages.Count; i++)
			{
				if (KickStarter.runtimeLanguages.Languages[i].ToString() == language)
				{
					return i;
				}
			}
			return -1;
		}

		private void SetLanguage(int languageIndex)
		{
			// An index of -1, or one out of range, leaves the current language unchanged.
			if (languageIndex >= 0 && languageIndex < KickStarter.runtimeLanguages.Languages.Count)
			{
				Options.SetLanguage(languageIndex);
			}
		}
		#endregion
	}
}
