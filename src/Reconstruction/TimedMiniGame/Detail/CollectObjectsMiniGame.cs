/*
 * Collecting mini-game built on the timed controller. The player picks collectables up to a carry
 * limit. Delivering adds their points to a running score and empties the carried list. It then
 * either finishes the game once the target score is reached, or plays a cutscene stating how many
 * points are still missing. Reset and start events from the base class restore the collectables,
 * zero the score and look up the on-screen menu, whose timer label then receives the countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AC;
using Reconstruction.UGUI;

namespace Reconstruction.TimedMiniGame.Detail
{
    public class CollectObjectsMiniGame : TimedMiniGameController
    {
        /// <summary>
        /// ID of the Adventure Creator global integer that is set to 0 whenever the score or the
        /// carried list is reset.
        /// </summary>
        private const int PICKED_COUNT_LOCAL_VARIABLE_ID = 0;

        //Editor variables
        [SerializeField]
        private float targetScore;

        [SerializeField]
        private int limitObjectsCanCarry;

        [SerializeField]
        private string deliverMessage;

        [SerializeField]
        private ActionListAsset deliverCutscene;

        //List
        [SerializeField]
        private List<CollectableBehaviour> collectables = new List<CollectableBehaviour>();

        private List<CollectableBehaviour> collectablesPicked = new List<CollectableBehaviour>();

        //Internal variables
        private float score;

        //Menu UI
        private CollectObjectsMenu menuUI;


        public void PickCollectable(CollectableBehaviour collectable)
        {
            // With a limit of 3 a pick is accepted while 0 to 2 are held, so the list stops at 3.
            if (this.collectablesPicked.Count < this.limitObjectsCanCarry)
            {
                this.collectablesPicked.Add(collectable);
                if (this.menuUI != null)
                    this.menuUI.ShowMessageOnPick();
            }
        }

        public void DeliverCollectables()
        {
            // Score accumulates across deliveries and returns to zero only on a reset. With a
            // target of 10, delivering 4 points and then 6 finishes the game.
            this.UpdateScore();
            this.ClearColletablesPickedList();
            if (this.score >= this.targetScore)
            {
                if (this.menuUI != null)
                    this.menuUI.gameObject.SetActive(false);
                this.FinishGame();
            }
            else
            {
                this.RunDeliverCutscene();
            }
        }

        // Use this for initialization
        private void Awake()
        {
            this.ResetScore();

            // Subscribed once here, so every later ResetGame and TryStartGame call reaches these
            // handlers.
            this.Reseted += this.HandleResetedGame;
            this.Started += this.HandleStartedGame;
        }

        private void FindMinigameMenuUI()
        {
            this.menuUI = FindObjectOfType<CollectObjectsMenu>();
            if (this.menuUI == null)
            {
                Debug.LogWarning("Collect Objects menu not found.");
            }
            else
            {
                // Handing the label to the base class lets its countdown write into this menu.
                this.timerText = this.menuUI.Timer;
            }
        }

        private void HandleResetedGame()
        {
            this.ActiveCollectables();
            this.ResetScore();
            this.ClearColletablesPickedList();
        }

        private void HandleStartedGame()
        {
            this.FindMinigameMenuUI();
            this.EnableHotspots();
            if (this.menuUI != null)
                this.menuUI.Score.text = this.score + "/" + this.targetScore;
        }

        private void ActiveCollectables()
        {
            foreach (CollectableBehaviour collectable in this.collectables)
            {
                collectable.Active();
            }
        }

        private void EnableHotspots()
        {
            foreach (CollectableBehaviour collectable in this.collectables)
            {
                collectable.EnableHotspot();
            }
        }

        private void UpdateScore()
        {
            foreach (CollectableBehaviour collectable in this.collectablesPicked)
            {
                this.score += collectable.points;
            }
            if (this.menuUI != null)
                this.menuUI.Score.text = this.score + "/" + this.targetScore;
        }

        private void ClearColletablesPickedList()
        {
            // A new list replaces the old one rather than clearing it in place.
            this.collectablesPicked = new List<CollectableBehaviour>();
            AC.GlobalVariables.SetIntegerValue(PICKED_COUNT_LOCAL_VARIABLE_ID, 0, true);
        }

        private void ResetScore()
        {
            this.score = 0;
            AC.GlobalVariables.SetIntegerValue(PICKED_COUNT_LOCAL_VARIABLE_ID, 0, true);
        }

        private void RunDeliverCutscene()
        {
            // IsActive is false only within this call, so the countdown goes on from the next
            // frame.
            this.IsActive = false;
            AC.KickStarter.actionListManager.KillAllLists();
            if (this.deliverCutscene)
            {
                // Parameter 0 of the cutscene gets the message plus the points still missing. With
                // a target of 10 and a score of 6, it carries 4.
                this.deliverCutscene.parameters[0].SetValue(this.deliverMessage + " " + (this.targetScore - this.score) + " leños secos.");
                this.deliverCutscene.Interact();
            }

            this.IsActive = true;
        }
    }
}
