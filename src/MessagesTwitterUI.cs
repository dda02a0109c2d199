/*
 * Status panel for Twitter actions, with four labels: authentication request, send error, send
 * success and no network. Each Show method activates its own label and deactivates the other
 * three, so after any call exactly one label is visible. The Twitter buttons reach this component
 * on the canvas of the messages menu and call these methods after turning that menu on.
 */
using UnityEngine;

public class MessagesTwitterUI : MonoBehaviour
{
    [SerializeField] private GameObject requestAuthenticationLabel;
    [SerializeField] private GameObject onSendTweetErrorLabel;
    [SerializeField] private GameObject onSendTweetSuccessLabel;
    [SerializeField] private GameObject notNetworkReachableLabel;

    public void ShowRequestAuthenticationLabel()
    {
        requestAuthenticationLabel.SetActive(true);
        onSendTweetErrorLabel.SetActive(false);
        onSendTweetSuccessLabel.SetActive(false);
        notNetworkReachableLabel.SetActive(false);
    }

    public void ShowOnSendTweetErrorLabel()
    {
        requestAuthenticationLabel.SetActive(false);
        onSendTweetErrorLabel.SetActive(true);
        onSendTweetSuccessLabel.SetActive(false);
        notNetworkReachableLabel.SetActive(false);
    }
    
    public void ShowOnSendTweetSuccessLabel()
    {
        requestAuthenticationLabel.SetActive(false);
        onSendTweetErrorLabel.SetActive(false);
        onSendTweetSuccessLabel.SetActive(true);
        notNetworkReachableLabel.SetActive(false);
    }
    
    public void ShowNotNetworkReachableLabel()
    {
        requestAuthenticationLabel.SetActive(false);
        onSendTweetErrorLabel.SetActive(false);
        onSendTweetSuccessLabel.SetActive(false);
        notNetworkReachableLabel.SetActive(true);
    }
}
