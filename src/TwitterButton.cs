/*
 * Base for the Twitter buttons. It finds the scene's TwitterLogin on Awake and looks up the
 * messages menu and its MessagesTwitterUI by name on every access. It also offers a login attempt
 * that first checks network reachability.
 */
using AC;
using Fabric.Twitter;
using UnityEngine;

public class TwitterButton : MonoBehaviour
{
    [SerializeField] protected string messagesTwitterMenuName = "Messages Twitter";

    private TwitterLogin twitterLogger;

    protected Menu MessagesTwitterMenu
    {
        get
        {
            return PlayerMenus.GetMenuWithName(messagesTwitterMenuName);
        }
    }

    protected TwitterSession TwitterSession
    {
        get
        {
            return Twitter.Session;
        }
    }

    protected MessagesTwitterUI MessagesTwitterController
    {
        get
        {
            return MessagesTwitterMenu.canvas.GetComponent<MessagesTwitterUI>();
        }
    }

    void Awake()
    {
        twitterLogger = FindObjectOfType<TwitterLogin>();
    }

    public void TryConnect()
    {
        if (!IsNetworkReachable())
        {
            ShowFaildInternetConnection();
        }
        else if (TwitterSession == null)
        {
            // Relies on Awake having found a TwitterLogin. When a session already exists,
            // TryConnect does nothing.
            twitterLogger.StartLogin();
        }
    }

    protected bool IsNetworkReachable()
    {
        // Any reachability other than NotReachable, whether carrier data or local network, counts
        // as reachable.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    protected void ShowFaildInternetConnection()
    {
        MessagesTwitterMenu.TurnOn(true);

        if (MessagesTwitterController != null)
        {
            MessagesTwitterController.ShowNotNetworkReachableLabel();
        }

        Debug.Log("Error. Check internet connection!");
    }
}
