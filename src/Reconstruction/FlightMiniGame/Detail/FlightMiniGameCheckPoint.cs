/*
 * Respawn point for the flight mini game. Reaching it makes it the controller's active checkpoint,
 * whose marker pose is used to place the player and whose next safe-zone Hotspot is turned on when
 * a round starts.
 */
using UnityEngine;
using AC;
using Reconstruction.FlightMiniGame;

namespace Reconstruction.FlightMiniGame.Detail
{
    public class FlightMiniGameCheckPoint : MonoBehaviour
    {
        [SerializeField]
        Marker marker;
        [SerializeField]
        Hotspot nextSafeZone;

        FlightMiniGameController controller;

        public Vector3 MarkerPos { get { return marker.transform.position; } }
        public Quaternion MarkerRot { get { return marker.transform.rotation; } }

        void Awake()
        {
            controller = FindObjectOfType<FlightMiniGameController>();
        }

        public void OnReached()
        {
            // Only records itself; the player is moved to the marker at the next TryStartGame.
            controller.ActiveCheckpoint = this;
        }

        public void Activate()
        {
            nextSafeZone.TurnOn();
        }
    }
}
