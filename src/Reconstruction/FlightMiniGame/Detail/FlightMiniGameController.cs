/*
 * Runs rounds of the flight mini game. TryStartGame turns off every listed safe zone, turns on the
 * active checkpoint's next zone, puts the player at that checkpoint's marker, marks the game
 * active and raises Started for the guards. A guard's PlayerFound report ends the round: IsActive
 * goes false, running action lists are killed, the game-over cutscene plays and GameOver is
 * raised. The active checkpoint persists across rounds, so a restart places the player at the last
 * one reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AC;
using Action = System.Action;
using Reconstruction.FlightMiniGame;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class FlightMiniGameController : MonoBehaviour
    {
        public Action Started;
        public Action GameOver;
        [SerializeField]
        ActionListAsset gameOverCutscene;

        [SerializeField]
        List<Hotspot> safeZones = new List<Hotspot>();

        [SerializeField]
        FlightMiniGameCheckPoint initialCheckpoint;

        /// <summary>
        /// Write-only from outside: checkpoints set it and only this class reads it.
        /// </summary>
        public FlightMiniGameCheckPoint ActiveCheckpoint { private get; set; }

        Player Player { get { return KickStarter.player; } }
        public bool IsActive { get; private set; }

        void Start()
        {
            ActiveCheckpoint = initialCheckpoint;
        }

        public void TryStartGame()
        {
            StartGame();

            // IsActive is already true when listeners run, so AIGuard's Update ticks the first
            // behaviour straight away.
            if (Started != null)
                Started();
        }

        private void StartGame()
        {
            safeZones.ForEach(sz => sz.TurnOff());
            ActiveCheckpoint.Activate();
            RefreshPlayerPosition();
            IsActive = true;
        }

        public void PlayerFound()
        {
            // Cleared first so that AIGuard.PlayerFound ignores any later sightings.
            IsActive = false;
            ExecuteGameOver();
        }

        void ExecuteGameOver()
        {
            // Lists are killed before the cutscene starts, so the kill cannot end it or the guard
            // cutscenes started from GameOver.
            KickStarter.actionListManager.KillAllLists();
            gameOverCutscene.Interact();

            if(GameOver != null)
                GameOver();
        }

        void RefreshPlayerPosition()
        {
            Player.transform.position = ActiveCheckpoint.MarkerPos;
            Player.transform.rotation = ActiveCheckpoint.MarkerRot;
        }
    }
}
