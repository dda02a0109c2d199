// Stand-in for the Unity engine, not the engine itself: the UI components, pointer events, scene
// loading and the analytics service. Scenes are built by the builders the host registered with
// Host.Scene; analytics events stay in memory, as there is no analytics service here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class RawImage : Graphic
    {
        public Texture texture;

        /// <summary>Sizes the image to its texture's pixels.</summary>
        public void SetNativeSize()
        {
            if (texture)
                rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string current = "";

        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { name = current };
        }

        /// <summary>
        /// Ends the current scene (its objects go, the kept ones stay), builds the new one with the
        /// host's builder for that name, if any, then raises sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null && !g.kept && !g.asset).ToArray())
                Object.Destroy(root);
            current = sceneName;
            if (Host.scenes.TryGetValue(sceneName, out System.Action build))
                build();
            if (sceneLoaded != null)
                sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            current = "";
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>The events sent, oldest first.</summary>
        public static readonly List<(string name, IDictionary<string, object> data)> events = new List<(string, IDictionary<string, object>)>();

        public static void CustomEvent(string customEventName)
        {
            CustomEvent(customEventName, new Dictionary<string, object>());
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add((customEventName, eventData));
        }
    }
}
