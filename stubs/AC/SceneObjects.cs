// Stand-in for Adventure Creator, not the framework itself: the scene components and the events
// that the game's scripts use. The stand-in raises OnStartSpeech when a spoken line starts; the
// host raises hotspot uses and inventory additions with the Raise calls.
using UnityEngine;

namespace AC
{
    public class Char : MonoBehaviour
    {
    }

    public class Player : Char
    {
    }

    public class Marker : MonoBehaviour
    {
    }

    public class Dialog : MonoBehaviour
    {
    }

    public class StateHandler : MonoBehaviour
    {
    }

    /// <summary>Lets actions find a scene object by a number that survives renames.</summary>
    public class ConstantID : MonoBehaviour
    {
        public int constantID;
    }

    public class Hotspot : MonoBehaviour
    {
        bool isOn = true;

        public void TurnOn()
        {
            isOn = true;
        }

        public void TurnOff()
        {
            isOn = false;
        }

        public bool IsOn()
        {
            return isOn;
        }
    }

    /// <summary>Plays clips through the AudioSource on its object.</summary>
    [RequireComponent(typeof(AudioSource))]
    public class Sound : MonoBehaviour
    {
        public void Play(AudioClip clip, bool loop)
        {
            AudioSource source = GetComponent<AudioSource>();
            source.clip = clip;
            source.loop = loop;
            source.Play();
        }
    }

    /// <summary>An interaction of a hotspot.</summary>
    public class Button
    {
    }

    public class InvItem
    {
        public string label;
    }

    public static class EventManager
    {
        public static event System.Action<Char, string, int> OnStartSpeech;
        public static event System.Action<Hotspot, Button> OnHotspotInteract;
        public static event System.Action<InvItem, int> OnInventoryAdd;

        public static void RaiseStartSpeech(Char speaker, string text, int lineID)
        {
            if (OnStartSpeech != null)
                OnStartSpeech(speaker, text, lineID);
        }

        public static void RaiseHotspotInteract(Hotspot hotspot, Button button)
        {
            if (OnHotspotInteract != null)
                OnHotspotInteract(hotspot, button);
        }

        public static void RaiseInventoryAdd(InvItem item, int amount)
        {
            if (OnInventoryAdd != null)
                OnInventoryAdd(item, amount);
        }

        internal static void Reset()
        {
            OnStartSpeech = null;
            OnHotspotInteract = null;
            OnInventoryAdd = null;
        }
    }
}
