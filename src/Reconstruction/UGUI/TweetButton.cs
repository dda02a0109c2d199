/*
 * Tweet button that sends a composed text through the required Tweet component. Send checks
 * network reachability, login state and message length in that order, and sends only when all
 * pass. No network or a failed length check opens the Twitter messages menu with the matching
 * label; a missing login only starts the login flow. Subclasses change the text through
 * ComposedText and the checks through ValidateMessage.
 */
using System;
using AC;
using Action = System.Action;
using Fabric.Twitter;
using UnityEngine;

namespace Reconstruction.UGUI
{
    [RequireComponent(typeof(Tweet))]
    public class TweetButton : TwitterButton
    {
        [SerializeField] protected int minCharacters = 10;
        [SerializeField] protected int maxCharacters = 140;
        [SerializeField] private string callbackUrl = "http://www.solbelixbogota.example/reconstruccion/";
        [SerializeField] private string hashtag = "#Reconstruccion";
        [SerializeField] private string menuName = "Menu Container Name";

        public Action OnTweetSended;
        private Tweet twitter;
        private Menu _menu;

        public string CallbackUrl
        {
            get
            {
                return callbackUrl;
            }
            set
            {
                callbackUrl = value;
            }
        }

        public string Hashtag
        {
            get
            {
                return hashtag;
            }
            set
            {
                hashtag = value;
            }
        }

        protected virtual string ComposedText
        {
            get
            {
                return Hashtag + "\n" + CallbackUrl;
            }
        }

        public void Send()
        {
            twitter = GetComponent<Tweet>();

            if (!IsNetworkReachable())
            {
                ShowFaildInternetConnection();
            }
            else if (!twitter.IsTwitterSessionLogged())
            {
                // Network is already known to be reachable here, so TryConnect goes straight to
                // its session check and starts the login when no session exists. Nothing is sent
                // on this press, so the user has to press again.
                TryConnect();
            }
            else if (ValidateMessage())
            {
                twitter.SendTweet(ComposedText, OnSendTweet);
            }
            else
            {
                ShowFaildTweetMessage();
            }
        }

        public void CloseMenu()
        {
            _menu = PlayerMenus.GetMenuWithName(menuName);
            _menu.TurnOff(true);
        }

        protected virtual bool ValidateMessage()
        {
            // Stops any coroutine running on this component, such as a subclass's alert, before a
            // new check.
            StopAllCoroutines();

            // Both bounds are inclusive: with the defaults 10 and 140, text of 10 to 140
            // characters passes.
            bool isMoreTheMinCharacters = ComposedText.Length >= minCharacters;
            bool isLessThenMaxCharacters = ComposedText.Length <= maxCharacters;

            return isMoreTheMinCharacters && isLessThenMaxCharacters;
        }

        private void OnSendTweet(string response, bool isSucces)
        {
            // The messages menu opens on every result, while the success event below fires only
            // when isSucces is true.
            MessagesTwitterMenu.TurnOn(true);

            if (MessagesTwitterController != null && isSucces)
            {
                MessagesTwitterController.ShowOnSendTweetSuccessLabel();
            }
            else if (MessagesTwitterController != null && !isSucces)
            {
                MessagesTwitterController.ShowOnSendTweetErrorLabel();
            }

            if (isSucces && OnTweetSended != null)
            {
                OnTweetSended();
            }
        }

        private void ShowFaildTweetMessage()
        {
            MessagesTwitterMenu.TurnOn(true);
            if (MessagesTwitterController != null)
            {
                MessagesTwitterController.ShowOnSendTweetErrorLabel();
            }
        }
    }
}
