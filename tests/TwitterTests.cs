/*
 * Covers the tweet UI. Every test starts with a Messages menu holding four status labels and a
 * TwitterLogin. TweetButton checks network reachability first, then needs a session, and only then
 * sends. The other tests cover length limits, a timed alert for short typed text, marking archive
 * items as tweeted, the login icons, and the web button recording opened URLs.
 */
using AC;
using Fabric.Twitter;
using Reconstruction.UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TwitterTests : GameTest
{
    readonly Menu messages;
    readonly GameObject authentication, failed, sent, offline;

    public TwitterTests()
    {
        messages = AddMenu("Messages Twitter", out GameObject canvas);
        authentication = Obj("Authentication", canvas);
        failed = Obj("Error", canvas);
        sent = Obj("Success", canvas);
        offline = Obj("Offline", canvas);
        // MessagesTwitterUI shows one of these labels for the authentication, error, success and
        // offline outcomes.
        Host.Add<MessagesTwitterUI>(canvas, "requestAuthenticationLabel", authentication, "onSendTweetErrorLabel", failed,
            "onSendTweetSuccessLabel", sent, "notNetworkReachableLabel", offline);
        Add<TwitterLogin>("Login");
    }

    [Fact]
    public void TweetButtonNeedsTheNetworkThenSignsInThenSendsTheTweet()
    {
        var button = Add<TweetButton>("Tweet", "callbackUrl", "http://game.example/");
        // With no network, Send opens the menu on the offline label and does nothing else.
        Application.internetReachability = NetworkReachability.NotReachable;
        button.Send();
        Assert.True(messages.IsEnabled());
        Assert.True(offline.activeSelf);

        // With a network but no session, the first Send only signs in. The second posts the
        // hashtag, a newline and the callback URL, shows success and hides the offline label.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        button.Send();
        Assert.NotNull(Twitter.Session);
        Assert.Empty(button.GetComponent<Tweet>().sent);

        button.Send();
        Assert.Equal(new[] { "#Reconstruccion\nhttp://game.example/" }, button.GetComponent<Tweet>().sent);
        Assert.True(sent.activeSelf);
        Assert.False(offline.activeSelf);
    }

    [Fact]
    public void TextOutOfTheLengthLimitsShowsTheErrorAndTypedTextATimedAlert()
    {
        // Signing in first means the failure comes from the length limit: the tweet text is longer
        // than maxCharacters 20, so the error label shows and nothing is sent.
        Add<TwitterLogin>("Login").StartLogin();
        var button = Add<TweetButton>("Tweet", "maxCharacters", 20);
        button.Send();
        Assert.True(failed.activeSelf);
        Assert.Empty(button.GetComponent<Tweet>().sent);

        Text alert = Add<Text>("Alert");
        // "Hola" has 4 characters, under the 10-character minimum. The alert shows that rule,
        // hides again within 2.1 s, and nothing is sent.
        var telegram = Add<TweetTelegramButton>("Telegram", "message", Add<Text>("Typed", "text", "Hola"), "alert", alert);
        telegram.Send();
        Assert.True(alert.gameObject.activeSelf);
        Assert.Equal("Debe enviar un mensaje minimo con 10 caracteres.", alert.text);
        Host.Run(2.1f);
        Assert.False(alert.gameObject.activeSelf);
        Assert.Empty(telegram.GetComponent<Tweet>().sent);
    }

    [Fact]
    public void ATweetFromTheArchiveMarksItsItemTweeted()
    {
        Add<TwitterLogin>("Login").StartLogin();
        ObjectToUnlock item = ExtrasTests.Item(UnlockeableObjectsId.Object_2, ArchiveMenuTypeId.Image, "Carta", 1, null, "http://game.example/carta");
        var tweet = Add<TweetArchiveButton>("Tweet");
        var archive = Add<MenuArchiveUI>("Archive", "twitter", tweet);
        // Showing an item that is not yet tweeted, with a session present, shows the tweet button.
        archive.ShowUnlockeableObject(item);
        Assert.True(tweet.gameObject.activeSelf);

        // The tweet text is the item name, a fixed phrase, the hashtag, a newline and the item
        // URL. The item is then marked tweeted, so showing it again hides the button.
        tweet.Send();
        Assert.Equal("Carta Encontré esto en Reconstrucción #Reconstruccion\nhttp://game.example/carta", tweet.GetComponent<Tweet>().sent[0]);
        Assert.True(item.IsTwitted);
        archive.ShowUnlockeableObject(item);
        Assert.False(tweet.gameObject.activeSelf);
    }

    [Fact]
    public void LoginIconsFollowTheSessionAndTheLoginButtonSignsIn()
    {
        Image connected = Add<Image>("Connected"), disconnected = Add<Image>("Disconnected");
        var login = Add<TwitterButtonLogin>("Login button", "connectedImage", connected, "disconnectedImage", disconnected);
        // One frame lets the button read the session state: with no session the disconnected icon
        // shows. TryConnect and one more frame swap the icons.
        Host.Frame();
        Assert.True(disconnected.gameObject.activeSelf);
        Assert.False(connected.gameObject.activeSelf);
        login.TryConnect();
        Host.Frame();
        Assert.True(connected.gameObject.activeSelf);
        Assert.False(disconnected.gameObject.activeSelf);
    }

    [Fact]
    public void WebButtonOpensTheUrl()
    {
        Add<WebButtonUI>("Web").OpenURL("https://game.example/");
        // The host records opened URLs, so the test can check the exact URL passed.
        Assert.Equal(new[] { "https://game.example/" }, Host.openedUrls);
    }
}
