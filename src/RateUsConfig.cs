/*
 * Asset holding the rating prompt's texts in two sets, plus the store identifiers. Text returns
 * the original set when the AC language is "Original" and the translated set for any other
 * language. AndroidURL appends androidId to the fixed store page prefix.
 */
using System;
using UnityEngine;

[Serializable]
public class RateUsText
{
    public string title;
    public string message;
    public string buttonYes;
    public string buttonNo;
    public string buttonLater;
}

public class RateUsConfig : ScriptableObject
{
    [SerializeField] private RateUsText texts;
    [SerializeField] private RateUsText translatedTexts;

    private string androidPageURL = "https://play.google.com/store/apps/details?id=";
    public string appleId = "YOUR_APPLE_APP_ID";
    [SerializeField] private string androidId = "YOUR_ANDROID_APP_ID";

    public string AndroidURL
    {
        get
        {
            return androidPageURL + androidId;
        }
    }

    public RateUsText Text
    {
        get
        {
            if (AC.Options.GetLanguageName() == "Original")
            {
                return texts;
            }

            return translatedTexts;
        }
    }
}
