/*
 * Rating UI backed by the MobileNativeRateUs popup. The constructor fills the popup from the
 * config's current-language texts, Apple id and Android store URL, and forwards the popup's result
 * to OnComplete. Show starts the popup.
 */
using System;

public class NativeRateUsUI : IRateUsUI
{
    private MobileNativeRateUs rateUsPopUp;

    public NativeRateUsUI(RateUsConfig config)
    {
        rateUsPopUp = new MobileNativeRateUs(config.Text.title, config.Text.message, config.Text.buttonYes, config.Text.buttonLater, config.Text.buttonNo);
        rateUsPopUp.SetAppleId(config.appleId);
        rateUsPopUp.SetAndroidAppUrl(config.AndroidURL);
        rateUsPopUp.OnComplete += OnPopUpComplete;
    }

    public Action<MNDialogResult> OnComplete { get; set; }

    private void OnPopUpComplete(MNDialogResult result)
    {
        OnComplete(result);
    }

    public void Show()
    {
        rateUsPopUp.Start();
    }
}
