/*
 * Base for guard behaviours that AIGuard runs one after another. TryStart marks the behaviour
 * running and calls OnStart, TryUpdate calls OnUpdate only while it is running, and a subclass
 * calls EndBehaviour to stop and fire StateEnded.
 */
using System;
using UnityEngine;

namespace Reconstruction.FlightMiniGame.Detail
{
    public abstract class GuardBehaviourBase : MonoBehaviour
    {
        public Animator Animator { protected get; set; }
        public Transform Transform { protected get; set; }
        public Action StateEnded;

        protected bool IsRunning { get; private set; }

        protected abstract void OnStart();
        protected abstract void OnUpdate();

        public void TryStart()
        {
            IsRunning = true;
            OnStart();
        }

        public void TryUpdate()
        {
            if (IsRunning)
                OnUpdate();
        }

        protected void EndBehaviour()
        {
            // Cleared before StateEnded because the handler may start the next behaviour at once;
            // with a single looping behaviour that is this same object, and its TryStart sets the
            // flag back to true.
            IsRunning = false;

            if (StateEnded != null)
                StateEnded();
        }

        public virtual void ForceStop()
        {
            IsRunning = false;
        }
    }
}
