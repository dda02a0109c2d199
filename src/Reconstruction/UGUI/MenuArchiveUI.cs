/*
 * Detail view for an unlockable archive object. ShowUnlockeableObject copies the object's texts,
 * images and audio into the UI and configures the tweet button; enabling the view plays the stored
 * clip. The tweet button's success event marks the current object as tweeted. The button is hidden
 * for objects that have no Twitter URL or were already tweeted. Closing is handed to whoever
 * assigns OnCloseMenu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI
{
    public class MenuArchiveUI : MonoBehaviour
    {
        [SerializeField] private List<Text> labels;
        [SerializeField] private List<Image> graphics;
        [SerializeField] private AC.Sound SoundPlayer;
        [SerializeField] private TweetArchiveButton twitter;

        public Action OnCloseMenu;
        private ObjectToUnlock currentObjectToUnlock;
        private AudioClip audioClip;

        private void Awake()
        {
            twitter.OnTweetSended += OnTweetSended;
        }

        private void OnEnable()
        {
            // The clip comes from the last ShowUnlockeableObject call, so that call has to happen
            // before the view is enabled for the new clip to play on this enable.
            if (audioClip != null && SoundPlayer != null)
            {
                SoundPlayer.Play(audioClip, false);
            }
        }

        private void OnDestroy()
        {
            twitter.OnTweetSended -= OnTweetSended;
        }

        private void OnTweetSended()
        {
            // Relies on ShowUnlockeableObject having set currentObjectToUnlock before a tweet can
            // be sent.
            currentObjectToUnlock.IsTwitted = true;
        }

        public void ShowUnlockeableObject(ObjectToUnlock objectToShow)
        {
            currentObjectToUnlock = objectToShow;

            SetLabels(objectToShow.Information.ToArray());
            SetSprites(objectToShow.Images.ToArray());
            SetAudio(objectToShow.Audio);
            SetTwitterData();
        }

        public void OnClickCloseMenu()
        {
            if (OnCloseMenu != null)
            {
                OnCloseMenu();
            }
        }

        private void SetLabels(string[] information)
        {
            // Pairs labels and strings up to the shorter count: with three labels and two strings,
            // the third label keeps its previous text.
            for (int i = 0; i < labels.Count && i < information.Length; i++)
            {
                labels[i].text = information[i];
            }
        }

        private void SetSprites(Sprite[] sprites)
        {
            for (int i = 0; i < graphics.Count && i < sprites.Length; i++)
            {
                graphics[i].sprite = sprites[i];
            }
        }

        private void SetAudio(AudioClip audio)
        {
            audioClip = audio;
        }

        private void SetTwitterData()
        {
            if (twitter != null)
            {
                twitter.ArchiveObjectName = currentObjectToUnlock.VisibleName;
                twitter.CallbackUrl = currentObjectToUnlock.TwitterURL;
                if (currentObjectToUnlock.TwitterURL == null || currentObjectToUnlock.TwitterURL == string.Empty || currentObjectToUnlock.IsTwitted)
                {
                    twitter.gameObject.SetActive(false);
                }
                else
                {
                    twitter.gameObject.SetActive(true);
                }
            }
        }
    }
}
