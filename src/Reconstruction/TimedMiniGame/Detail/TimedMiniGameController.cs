/*
 * Base for timed mini-games. ResetGame refills the clock, moves the player to the start marker and
 * raises Reseted. TryStartGame sets IsActive and raises Started, after which Update counts the
 * clock down each frame. Reaching zero stops the game, ends running action lists, plays the
 * game-over cutscene and raises GameOver. A subclass calling FinishGame ends the game with the
 * finish cutscene instead, without raising GameOver.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;
using Action = System.Action;
using System;

namespace Reconstruction.TimedMiniGame.Detail
{
	public class TimedMiniGameController : MonoBehaviour
    {
        public Action Started;
        public Action Reseted;
        public Action GameOver;
        /// <summary>
        /// Left null here; a subclass assigns it, and every write to it checks for null first.
        /// </summary>
        protected Text timerText;

        //Editor variables
        [SerializeField]
        private float gameDuration;

        [SerializeField]
        private Marker playerStart;

        [SerializeField]
        private ActionListAsset gameOverCutscene;

        [SerializeField]
        private ActionListAsset finishGameCutscene;

        //Internal variables
        private float seconds;

        public bool IsActive
        {
            get;
            protected set;
        }

        private Player Player
        {
            get
            {
                return AC.KickStarter.player;
            }
        }

        public void ResetGame()
        {
            // ResetGame leaves IsActive alone, so a running game keeps counting down from the
            // refilled duration.
            this.seconds = this.gameDuration;
            this.RefreshPlayerPosition();

            if (this.Reseted != null)
            {
                this.Reseted();
            }
        }

        public void TryStartGame()
        {
            // IsActive is set before Started fires, so handlers already see the game as running.
            this.IsActive = true;

            if (this.Started != null)
            {
                this.Started();
            }
        }

        protected void FinishGame()
        {
            this.IsActive = false;
            // Ending all running action lists first keeps them from going on during the finish
            // cutscene.
            AC.KickStarter.actionListManager.KillAllLists();
            if (this.finishGameCutscene)
            {
                this.finishGameCutscene.Interact();
            }
        }

        private void Start()
        {
            this.seconds = this.gameDuration;
        }

        // Update is called once per frame
        private void Update()
        {
            if (this.IsActive)
            {
                this.UpdateTime();
            }
        }

        private void UpdateTime()
        {
            this.seconds -= Time.deltaTime;
            // ExecuteGameOver clears IsActive, so this branch runs once per game.
            if (this.seconds <= 0)
            {
                this.ExecuteGameOver();
                if (timerText != null)
                {
                    timerText.text = "0";
                }
            }
            else
            {
                this.UpdateTimerUI();
            }
        }

        private void UpdateTimerUI()
        {
            if (timerText != null)
            {
                // Shows minutes and whole seconds, so 75.4 seconds shows as 1:15.
                timerText.text = string.Format("{0}:{1}", Mathf.Floor(seconds / 60), Mathf.Floor(seconds % 60));
            }
        }

        private void ExecuteGameOver()
        {
            this.IsActive = false;

            AC.KickStarter.actionListManager.KillAllLists();
            if (this.gameOverCutscene)
            {
                this.gameOverCutscene.Interact();
            }

            if (this.GameOver != null)
            {
                this.GameOver();
            }
        }

        private void RefreshPlayerPosition()
        {
            this.Player.transform.position = this.playerStart.transform.position;
            this.Player.transform.rotation = this.playerStart.transform.rotation;
        }
    }
}
