/*
 * Tweet button for a user-typed telegram. The tweet is the typed text plus hashtag and callback
 * URL, but the length check covers only the typed text and shows a timed alert when it fails.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI
{
    public class TweetTelegramButton : TweetButton
    {
        [Header("Telegram Text")]
        [SerializeField] private Text message;

        [Header("Alert")]
        [SerializeField] private Text alert;
        [SerializeField] private string minCharactersAlert = "Debe enviar un mensaje minimo con {0} caracteres.";
        [SerializeField] private string maxCharactersAlert = "El mensaje debe tener máximo {0} caracteres.";

        protected override string ComposedText
        {
            get
            {
                return message.text + " " + Hashtag + "\n" + CallbackUrl;
            }
        }

        protected override bool ValidateMessage()
        {
            // Stopping earlier coroutines first keeps a previous alert's hide step from cutting
            // the new alert short.
            StopAllCoroutines();

            bool isMoreTheMinCharacters = message.text.Length >= minCharacters;
            bool isLessThenMaxCharacters = message.text.Length <= maxCharacters;

            if (!isMoreTheMinCharacters)
            {
                // With minCharacters 10 and a 4-character message, the alert shows the minimum
                // text formatted with 10.
                StartCoroutine(ShowAlert(minCharactersAlert, minCharacters));
            }
            else if (!isLessThenMaxCharacters)
            {
                StartCoroutine(ShowAlert(maxCharactersAlert, maxCharacters));
            }

            return isMoreTheMinCharacters && isLessThenMaxCharacters;
        }

        IEnumerator ShowAlert(string message, int charactersFormat)
        {
            alert.gameObject.SetActive(true);
            alert.text = string.Format(message, charactersFormat);
            // The alert hides itself after two seconds unless a new validation stops this
            // coroutine first.
            yield return new WaitForSeconds(2);
            alert.gameObject.SetActive(false);
        }
    }
}
