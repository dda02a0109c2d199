// Stand-in for the native rate pop-up, not the plug-in itself: the operating system's dialog is
// not shown here. Start() records the dialog as showing with its texts; the host answers it with
// Answer(result), which raises OnComplete.
using System;

public enum MNDialogResult
{
    YES,
    NO,
    LATER
}

public class MobileNativeRateUs
{
    /// <summary>The dialog on screen, if any.</summary>
    public static MobileNativeRateUs Showing;

    public readonly string title;
    public readonly string message;
    public readonly string yes;
    public readonly string later;
    public readonly string no;
    public string appleId;
    public string androidAppUrl;

    public event Action<MNDialogResult> OnComplete;

    public MobileNativeRateUs(string title, string message, string yes, string later, string no)
    {
        this.title = title;
        this.message = message;
        this.yes = yes;
        this.later = later;
        this.no = no;
    }

    public void SetAppleId(string appleId)
    {
        this.appleId = appleId;
    }

    public void SetAndroidAppUrl(string androidAppUrl)
    {
        this.androidAppUrl = androidAppUrl;
    }

    public void Start()
    {
        Showing = this;
    }

    public void Answer(MNDialogResult result)
    {
        Showing = null;
        if (OnComplete != null)
            OnComplete(result);
    }
}
