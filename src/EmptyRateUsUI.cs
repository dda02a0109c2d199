/*
 * Rating UI that does nothing: Show returns at once, and OnComplete is never called here.
 */
using System;

public class EmptyRateUsUI : IRateUsUI
{
    public Action<MNDialogResult> OnComplete { get; set; }

    public void Show()
    {

    }
}
