/*
 * Decides whether to prompt for a rating and reports completion through RateFinished.
 * TryAskForRating prompts only once the first chapter's unlock key exists and the stored ask flag
 * is still 1; otherwise it fires RateFinished at once. A YES or NO answer clears the flag for
 * good, while LATER keeps it, and every answer then fires RateFinished.
 */
using System;
using UnityEngine;

public class RateUs
{
    [SerializeField] private RateUsConfig config;

    public RateUs(RateUsConfig config)
    {
        this.config = config;
    }

    public Action RateFinished { get; set; }

    private bool ShouldAskForRating
    {
        get
        {
            // Reading this property seeds the flag with 1 on first use, so a fresh install counts
            // as one that should be asked.
            if (!PlayerPrefs.HasKey("AskForRating"))
            {
                PlayerPrefs.SetInt("AskForRating", 1);
            }

            return HasPlayedFirstChapter && PlayerPrefs.GetInt("AskForRating") == 1;
        }
    }

    private bool HasPlayedFirstChapter
    {
        get
        {
            // Only the key's presence is checked, and it is the same key Chapter.Unlock writes, so
            // any stored value counts.
            return PlayerPrefs.HasKey("Chapter_Unlock_" + UnlockableChaptersId.Chapter_1.ToString());
        }
    }

    public void TryAskForRating()
    {
        if (ShouldAskForRating)
        {
            ShowRateUsUI();
        }
        else
        {
            FireRateFinished();
        }
    }

    private void ShowRateUsUI()
    {
        var ratePopUp = RateUsUIFactory.GetUI(config);
        // The editor prompt is one instance reused on every ask, so the handler is assigned rather
        // than added.
        ratePopUp.OnComplete = OnRatePopUpClose;
        ratePopUp.Show();
    }

    private void OnRatePopUpClose(MNDialogResult result)
    {
        switch (result)
        {
            case MNDialogResult.YES:
                StopAskingForRating();
                break;
            case MNDialogResult.LATER:
                break;
            case MNDialogResult.NO:
                StopAskingForRating();
                break;
        }

        FireRateFinished();
    }

    private void StopAskingForRating()
    {
        PlayerPrefs.SetInt("AskForRating", 0);
    }

    private void FireRateFinished()
    {
        if (RateFinished != null)
        {
            RateFinished();
        }
    }
}
