/*
 * Each time it is enabled, shows the original title sprite when the AC language is "Original" and
 * the translated sprite for any other language.
 */
using UnityEngine;

using UnityEngine.UI;

public class TitleMainMenuUI : MonoBehaviour
{
    [SerializeField] private Image titleImage;
    [SerializeField] private Sprite originalImage;
    [SerializeField] private Sprite translatedImage;

    private void OnEnable()
    {
        UpdateImageByLanguage();
    }

    private void UpdateImageByLanguage()
    {
        if (AC.Options.GetLanguageName() == "Original")
        {
            titleImage.sprite = originalImage;
        }
        else
        {
            titleImage.sprite = translatedImage;
        }
    }
}
