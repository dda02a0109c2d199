/*
 * Plays the idle animation state and ends after idleDuration seconds of updates; with the default
 * 7, EndBehaviour fires on the first update after the accumulated time reaches 7.
 */
using UnityEngine;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class GuardBehaviourIdle : GuardBehaviourBase
    {
        [Header("Behaviour")]
        [SerializeField]
        float idleDuration = 7;
        [Header("Animation")]
        [SerializeField]
        string idleStateName = "Idle";

        float currentIdleTime;

        protected override void OnStart()
        {
            Animator.Play(idleStateName);
            currentIdleTime = 0;
        }

        protected override void OnUpdate()
        {
            if (currentIdleTime < idleDuration)
                currentIdleTime += Time.deltaTime;
            else if(IsRunning)
                EndBehaviour();
        }

        /// <summary>
        /// Left empty, so game over leaves IsRunning unchanged here; AIGuard stops ticking it
        /// through its IsActive check.
        /// </summary>
        public override void ForceStop()
        {
        }
    }
}
