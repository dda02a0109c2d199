/*
 * Keeps one instance alive across scene loads: the first instance to wake becomes Instance and
 * persists, and any later one destroys its own GameObject.
 */
using UnityEngine;

namespace Reconstruction.Util.Detail
{
	public class ObjectPersister : MonoBehaviour
	{
        public static ObjectPersister Instance { get; private set; }

        private void Awake()
        {
            if( Instance == null )
            {
                SetInstance();
                return;
            }

            // The whole GameObject goes, not just this component.
            Destroy(gameObject);
        }

        private void SetInstance()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
	}
}
