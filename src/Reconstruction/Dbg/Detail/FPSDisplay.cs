/*
 * Debug-build frame timer. Update keeps a smoothed frame time, and OnGUI prints it as milliseconds
 * and frames per second in a strip across the top of the screen. The text switches to criticColor
 * when the rate falls to lowFPS or below.
 */
using UnityEngine;

namespace Reconstruction.Dbg.Detail
{
    /// <summary>
    /// Attach this to any object to make a frames/second indicator.
    /// </summary>
    public class FPSDisplay : MonoBehaviour
    {
        [SerializeField]
        Color commonColor;
        [SerializeField]
        Color criticColor;

        float deltaTime = 0.0f;
        [SerializeField]
        int fontSize = 40;
        [SerializeField]
        int lowFPS = 20;

        void Awake()
        {
            // Outside debug builds the component removes itself, so its Update and OnGUI never
            // run.
            if (!Debug.isDebugBuild)
                DestroyImmediate(this);
        }

        void Update()
        {
            // Exponential moving average that moves 10% toward each new frame time: from 0.016 s,
            // one 0.026 s frame gives 0.017 s.
            deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        }

        void OnGUI()
        {
            Rect rect = new Rect(0, 0, Screen.width, Screen.height * 2 / 100);
            float msec = deltaTime * 1000.0f;
            float fps = 1.0f / deltaTime;

            string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);

            GUIStyle style = GetStyle(fps <= lowFPS);
            
            GUI.Label(rect, text, style);
        }

        private GUIStyle GetStyle(bool isInLowFPS)
        {
            GUIStyle style = new GUIStyle();

            style.alignment = TextAnchor.UpperLeft;
            // Integer arithmetic: at 1080 pixels high with fontSize 40, 2160 / 60 gives 36.
            style.fontSize = Screen.height * 2 / (100 - fontSize);
            style.normal.textColor = isInLowFPS ? criticColor : commonColor;

            return style;
        }
    }
}
