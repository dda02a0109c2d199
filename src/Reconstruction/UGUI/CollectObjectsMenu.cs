/*
 * Menu for the collect mini-game. It exposes its timer and score labels and briefly shows a
 * message after each pick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Reconstruction.UGUI
{
    public class CollectObjectsMenu : MonoBehaviour
    {
        [SerializeField]
        private Text timerLabel;

        [SerializeField]
        private Text scoreLabel;

        [SerializeField]
        private GameObject messageLabel;

        [SerializeField]
        private float timeToShowMessage;

        public Text Timer
        {
            get
            {
                return this.timerLabel;
            }
        }

        public Text Score
        {
            get
            {
                return this.scoreLabel;
            }
        }

        public void ShowMessageOnPick()
        {
            // Restarting the coroutine makes each pick show the message for the full
            // timeToShowMessage from that pick, so an older run cannot hide it early.
            this.StopAllCoroutines();
            this.StartCoroutine(this.RefreshText());
        }

        private IEnumerator RefreshText()
        {
            this.messageLabel.SetActive(true);
            yield return new WaitForSeconds(this.timeToShowMessage);
            this.messageLabel.SetActive(false);
        }
    }
}
