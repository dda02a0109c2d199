/*
 * Debug overlay that lists hardware and OS details from SystemInfo and lets the quality level be
 * switched at runtime. Visibility is set from outside through Show and Hide, which the cheat panel
 * uses, or cleared by the overlay's own Close button. OnGUI draws nothing while hidden. When shown
 * it lays out three columns side by side: device details, quality levels and the close button.
 */
using UnityEngine;

public class SystemInformation : MonoBehaviour
{
    bool isVisible;
    Color contentColor = Color.white;

    public void Show()
    {
        isVisible = true;
    }

    public void Hide()
    {
        isVisible = false;
    }

    void OnGUI()
    {
        if (!isVisible)
            return;

        // The white content tint and red background apply to every control this method draws
        // below.
        GUI.contentColor = contentColor;
        GUI.backgroundColor = Color.red;

        GUILayout.BeginHorizontal();

        DrawSystemInfo();
        DrawQualitySettings();
        DrawBackButton();

        GUILayout.EndHorizontal();
    }

    private void DrawSystemInfo()
    {
        GUILayout.BeginVertical();

        GUILayout.Box("System Information ");
        GUILayout.Space(20);
        GUILayout.Label("Graphics Memory Size (MB): " + SystemInfo.graphicsMemorySize);
        GUILayout.Label("System Memory Size (MB): " + SystemInfo.systemMemorySize);
        GUILayout.Label("Processor Type: " + SystemInfo.processorType);
        GUILayout.Label("Processor Frequency: " + SystemInfo.processorFrequency);
        GUILayout.Label("Processor Count: " + SystemInfo.processorCount);
        GUILayout.Label("OS: " + SystemInfo.operatingSystem);
        GUILayout.Label("Device Model: " + SystemInfo.deviceModel);
        GUILayout.Label("Device Name: " + SystemInfo.deviceName);
        GUILayout.Label("Device Type: " + SystemInfo.deviceType);

        GUILayout.EndVertical();
    }

    private void DrawQualitySettings()
    {
        GUILayout.BeginVertical();

        GUILayout.Box("Quality Settings");

        GUILayout.Space(20);

        // QualitySettings.names is indexed by level, so the current level index maps directly to
        // its display name.
        GUILayout.Label("Current Quality Level: " + QualitySettings.names[QualitySettings.GetQualityLevel()]);
        GUILayout.Space(10);
        GUILayout.Box("Change Quality Level");

        // One button per level, the current one included; pressing a button applies that level's
        // index.
        for (int i = 0; i < QualitySettings.names.Length; i++)
            if (GUILayout.Button(QualitySettings.names[i]))
                QualitySettings.SetQualityLevel(i);

        GUILayout.EndVertical();
    }

    private void DrawBackButton()
    {
        GUILayout.BeginVertical();

        // Close only hides this overlay, and the cheat panel stays closed because opening this
        // overlay toggled it off.
        if (GUILayout.Button("Close"))
            isVisible = false;

        GUILayout.EndVertical();
    }
}
