using System;
using AC;
using UnityEngine;

/// <summary>
/// Rate prompt made from an Adventure Creator menu. Each button closes the menu and then reports
/// its result.
/// </summary>
public class EditorRateUsUI : MonoBehaviour, IRateUsUI
{
    [SerializeField] private string rateUsMenuName = "Rate Us";

    private Menu _menu;

    public Action<MNDialogResult> OnComplete { get; set; }

    public void OnReject()
    {
        CloseRateUsMenu();
        // OnComplete must be set before a button is pressed, because it is invoked without a null
        // check.
        OnComplete(MNDialogResult.NO);
    }

    public void OnAccept()
    {
        CloseRateUsMenu();
        OnComplete(MNDialogResult.YES);
    }

    public void OnLater()
    {
        CloseRateUsMenu();
        OnComplete(MNDialogResult.LATER);
    }

    private void CloseRateUsMenu()
    {
        getMenu().TurnOff(true);
    }

    public void Show()
    {
        getMenu().TurnOn(true);
    }

    private Menu getMenu()
    {
        // The menu is looked up by name on every call, so the name must match the Adventure
        // Creator menu exactly.
        _menu = PlayerMenus.GetMenuWithName(rateUsMenuName);
        return _menu;
    }
}
