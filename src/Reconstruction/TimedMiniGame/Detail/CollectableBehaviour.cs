/*
 * A collectable item. When picked, it reports itself to the mini-game controller, turns its
 * hotspot off and hides its mesh. The controller later shows it and turns the hotspot on again.
 */
using UnityEngine;

using AC;
using Reconstruction.TimedMiniGame.Detail;

namespace Reconstruction.TimedMiniGame.Detail
{
    public class CollectableBehaviour : MonoBehaviour
    {
        //Editor variables
        public float points;

        //Internal variables
        [SerializeField]
        private Hotspot collectableHotspot;

        //Dependences
        private CollectObjectsMiniGame miniGameController;

        private void Start()
        {
            // Relies on a scene object named MiniGameController that carries the collect mini-game
            // component.
            this.miniGameController = GameObject.Find("MiniGameController").GetComponent<CollectObjectsMiniGame>();
        }

        public void Picked()
        {
            //Giver picked to mini game controller
            if (this.miniGameController != null)
            {
                this.miniGameController.PickCollectable(this);
            }
            this.collectableHotspot.TurnOff();
            //Deactive objet from Scene
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        }

        /// <summary>
        /// Only shows the mesh; the hotspot comes back through EnableHotspot when the game starts.
        /// </summary>
        public void Active()
        {
            //active object in the scene
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        }

        public void EnableHotspot()
        {
            this.collectableHotspot.TurnOn();
        }
    }
}
