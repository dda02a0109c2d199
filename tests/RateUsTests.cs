/*
 * Checks when RateUsController asks for a rating and both prompt paths. Nothing is asked until
 * "Chapter_Unlock_Chapter_1" is set in PlayerPrefs, and until then the after-rate list runs at
 * once. Otherwise a native pop-up shows text chosen by language and a store URL built from
 * androidId, or in the editor a menu prompt is used. Answering "later" allows asking again. After
 * "no" or "accept" no further prompt appears, though the after-rate list still runs.
 */
using AC;
using UnityEngine;
using Xunit;

public class RateUsTests : GameTest
{
    [Fact]
    public void TheRatePopUpShowsAfterChapterOneUntilTheAnswerIsYesOrNoThenTheActionsRun()
    {
        var config = Host.Create<RateUsConfig>("texts", new RateUsText { title = "¿Nos valoras?" }, "translatedTexts", new RateUsText { title = "Rate us?" }, "androidId", "com.game");
        GameObject after = Obj("After", active: false);
        ActionList afterRate = Add<ActionList>("After rate", "actions", new[] { Action<SetActiveAction>("objectToActivate", after, "isActive", true) });
        var controller = Add<RateUsController>("Rate us", "config", config, "actionAfterRate", afterRate);

        // Without the unlock key no pop-up appears and the after-rate list runs straight away.
        controller.TryAskForRating();
        Assert.Null(MobileNativeRateUs.Showing);
        Assert.True(after.activeSelf);

        PlayerPrefs.SetInt("Chapter_Unlock_Chapter_1", 1);
        // Language 1 selects translatedTexts, so the title is "Rate us?".
        Options.SetLanguage(1);
        after.SetActive(false);
        controller.TryAskForRating();
        MobileNativeRateUs popUp = MobileNativeRateUs.Showing;
        Assert.Equal("Rate us?", popUp.title);
        Assert.Equal("https://play.google.com/store/apps/details?id=com.game", popUp.androidAppUrl);
        Assert.False(after.activeSelf);
        // "Later" runs the after-rate list and leaves the prompt eligible. Answering "no"
        // afterwards means the next call shows nothing.
        popUp.Answer(MNDialogResult.LATER);
        Assert.True(after.activeSelf);

        controller.TryAskForRating();
        MobileNativeRateUs.Showing.Answer(MNDialogResult.NO);
        controller.TryAskForRating();
        Assert.Null(MobileNativeRateUs.Showing);
    }

    [Fact]
    public void TheMenuPromptShowsItsMenuAndEachButtonClosesItAndReportsItsAnswer()
    {
        Menu menu = AddMenu("Rate Us", out GameObject canvas);
        var prompt = Host.Add<EditorRateUsUI>(canvas);
        ActionList afterRate = Add<ActionList>("After rate", "actions", new[] { Action<ActionDebugLog>("message", "after rate") });
        var controller = Add<RateUsController>("Rate us", "config", Host.Create<RateUsConfig>(), "actionAfterRate", afterRate);
        PlayerPrefs.SetInt("Chapter_Unlock_Chapter_1", 1);
        // The editor flag routes the request to the menu prompt instead of the native pop-up.
        Application.isEditor = true;

        controller.TryAskForRating();
        Assert.True(canvas.activeSelf);
        prompt.OnLater();
        Assert.False(menu.IsEnabled());
        // Each after-rate run adds one log: 1 after "later", 2 after "accept", and 3 when asking
        // again after acceptance skips the menu and runs the list directly.
        Assert.Single(Host.logs);

        controller.TryAskForRating();
        Assert.True(canvas.activeSelf);
        prompt.OnAccept();
        Assert.False(canvas.activeSelf);
        Assert.Equal(2, Host.logs.Count);

        controller.TryAskForRating();
        Assert.False(canvas.activeSelf);
        Assert.Equal(3, Host.logs.Count);
    }
}
