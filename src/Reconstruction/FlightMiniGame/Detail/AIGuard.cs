/*
 * Drives a guard through an ordered list of behaviour components while the flight mini game is
 * active, and reports the player to the controller when the vision cone sees them. The
 * controller's Started event restores the guard's starting pose and starts the behaviour at the
 * current index. Each behaviour's end callback advances that index, wrapping to 0 when isLoopeable
 * is set. The GameOver event resets the index, plays the guard's own ActionList and force-stops
 * every behaviour. Update ticks the current behaviour only while the controller reports IsActive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AC;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class AIGuard : MonoBehaviour
    {
        [SerializeField]
        bool isLoopeable = true;

        [SerializeField]
        AIConeDetection visionCone;

        [SerializeField]
        List<GuardBehaviourBase> behaviuors = new List<GuardBehaviourBase>();

        int currentBehaviourIndex;
        GuardBehaviourBase currentBehaviour;

        Animator myAnimator;
        Transform myTransform;
        FlightMiniGameController miniGameController;
        ActionList gameOverCutscene;

        Vector3 initialPosition;
        Quaternion initialRotation;

        /// <summary>
        /// Looked up lazily with FindObjectOfType and cached.
        /// </summary>
        FlightMiniGameController Controller
        {
            get
            {
                if (miniGameController == null)
                    miniGameController = FindObjectOfType<FlightMiniGameController>();

                return miniGameController;
            }
        }
            
        Player Player { get { return KickStarter.player; } }

        void Awake()
        {
            gameOverCutscene = GetComponent<ActionList>();
            myAnimator = GetComponent<Animator>();
            myTransform = transform;

            initialPosition = myTransform.position;
            initialRotation = myTransform.rotation;

            // Subscribes through Controller without a null check, so a FlightMiniGameController
            // must already be in the scene when Awake runs.
            AddCallbacks();
        }

        private void AddCallbacks()
        {
            Controller.Started += OnGameStarted;       
            visionCone.Updated += OnVisionConeUpdated;
            Controller.GameOver += GameOver;
        }

        private void OnGameStarted()
        {
            Reset();
            ExecuteNextBehaviour();
        }

        private void OnDestroy()
        {
            if(Controller != null)
            {
                Controller.Started -= OnGameStarted;
                Controller.GameOver -= GameOver;
            }

            visionCone.Updated -= OnVisionConeUpdated;
        }

        void ExecuteNextBehaviour()
        {
            // The callback, Animator and Transform are handed over on every start, and TryStart
            // then resets the behaviour's own state.
            currentBehaviour = behaviuors[currentBehaviourIndex];
            currentBehaviour.StateEnded = OnBehaviourEnded;
            currentBehaviour.Animator = myAnimator;
            currentBehaviour.Transform = myTransform;
            currentBehaviour.TryStart();
        }

        void OnBehaviourEnded()
        {
            currentBehaviourIndex++;

            // Without looping, the index runs past the last behaviour, and the range check below
            // starts nothing more until game over resets it to 0.
            if (isLoopeable && currentBehaviourIndex == behaviuors.Count)
                currentBehaviourIndex = 0;

            // A behaviour that ends after the game has stopped does not start the next one.
            if(Controller.IsActive && currentBehaviourIndex < behaviuors.Count)
                ExecuteNextBehaviour();
        }

        void Update()
        {
            if (currentBehaviour != null && Controller.IsActive)
                currentBehaviour.TryUpdate();
        }

        private void OnVisionConeUpdated()
        {
            foreach (GameObject gO in visionCone.GameObjectIntoCone)
            {
                // Instance IDs are compared, so only the player's own GameObject counts, not other
                // objects in the cone.
                if (gO.GetInstanceID() == Player.gameObject.GetInstanceID())
                {
                    PlayerFound();
                }
            }
        }

        private void PlayerFound()
        {
            // The controller clears IsActive on the first report, so later sightings are ignored.
            if (Controller.IsActive)
                Controller.PlayerFound();
        }

        void GameOver()
        {
            // The next round begins again with the first behaviour.
            currentBehaviourIndex = 0;
            gameOverCutscene.Interact();

            // The subclasses override ForceStop: patrol stops its agent, rotate stops its
            // coroutine, and idle does nothing.
            behaviuors.ForEach(b => b.ForceStop());
        }

        void Reset()
        {
            // Restores the pose recorded in Awake, undoing patrol moves and accumulated rotations
            // before the first behaviour starts.
            myTransform.position = initialPosition;
            myTransform.rotation = initialRotation;
        }
    }
}
