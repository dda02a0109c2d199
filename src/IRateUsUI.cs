using System;

/// <summary>
/// A rate prompt; it reports the player's answer through OnComplete.
/// </summary>
public interface IRateUsUI
{
    Action<MNDialogResult> OnComplete { get; set; }

    void Show();
}
