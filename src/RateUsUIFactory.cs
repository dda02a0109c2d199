using AC;
using UnityEngine;

/// <summary>
/// In the editor returns the menu prompt on the canvas of the rate us menu; everywhere else the
/// native popup.
/// </summary>
public class RateUsUIFactory
{
    private static string rateUsMenuName = "Rate Us";

    public static IRateUsUI GetUI(RateUsConfig config)
    {
        if (Application.isEditor)
        {
            return PlayerMenus.GetMenuWithName(rateUsMenuName).canvas.GetComponent<EditorRateUsUI>();
        }

        return new NativeRateUsUI(config);
    }
}
