/*
 * Walks a NavMeshAgent through the waypoints in order, counting a waypoint as reached when the
 * guard's Transform is within reachedDistance of it. The route is repeated availableLoops extra
 * times before the behaviour ends: with 0 it is walked once, and with 2 it is walked three times.
 * An empty list reaches the loop check on its first update.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class GuardBehaviourPatrol : GuardBehaviourBase
    {
        [SerializeField]
        List<Transform> waypoints = new List<Transform>();

        [Header("Movement")]
        [SerializeField]
        NavMeshAgent navigationAgent;

        [SerializeField]
        float reachedDistance = 0.5f;
        [SerializeField]
        int availableLoops;

        int currentWaypointIndex = 0;

        [SerializeField, Header("Animation")]
        string patrolStateName = "Walking";

        int currentLoops;

        protected override void OnStart()
        {
            // Undoes the Stop issued by ForceStop after an earlier game over.
            navigationAgent.Resume();
            Animator.Play(patrolStateName);
            currentWaypointIndex = 0;
            currentLoops = 0;
        }

        protected override void OnUpdate()
        {
            if(currentWaypointIndex == waypoints.Count)
                TryLoop();
            else
                GoToNextWaypoint();
        }

        void TryLoop()
        {
            if (currentLoops < availableLoops)
                Loop();
            else
                EndBehaviour();
        }

        void Loop()
        {
            currentWaypointIndex = 0;
            currentLoops++;
        }

        private void GoToNextWaypoint()
        {
            Transform waypoint = waypoints[currentWaypointIndex];

            // The destination is set again every frame until the waypoint is within range.
            if (Vector3.Distance(Transform.position, waypoint.position) > reachedDistance)
                navigationAgent.SetDestination(waypoint.position);
            else
                currentWaypointIndex++;
        }

        public override void ForceStop()
        {
            // Only halts the agent; IsRunning and the indices are left as they are.
            navigationAgent.Stop();
        }
    }
}
