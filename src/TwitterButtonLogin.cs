/*
 * Login button that, every frame, shows the connected image while a Twitter session exists and the
 * disconnected image otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TwitterButtonLogin : TwitterButton
{
    [SerializeField] private Image connectedImage;
    [SerializeField] private Image disconnectedImage;

    void Start()
    {
        gameObject.SetActive(true);
    }

    void Update()
    {
        connectedImage.gameObject.SetActive(TwitterSession != null);
        disconnectedImage.gameObject.SetActive(TwitterSession == null);
    }
}
