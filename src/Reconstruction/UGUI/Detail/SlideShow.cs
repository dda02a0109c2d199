/*
 * Cycles a list of textures on a RawImage, advancing every delayTimeInSeconds while playing and
 * wrapping at both ends. Buttons can step forward or back and toggle playback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI.Detail
{
    public class SlideShow : MonoBehaviour
    {
        [SerializeField] private List<Texture> slides;
        [SerializeField] private RawImage screen;

        [SerializeField] private float delayTimeInSeconds = 3.0f;

        private int currentSlide;
        private float elapsedTimeInSeconds;
        private bool isPlaying = true;

        public void Start()
        {
            // Starting at -1 lets LoadNext increment to index 0, so the first slide shows on
            // start.
            currentSlide = -1;
            LoadNext();
        }

        public void Update()
        {
            if (isPlaying)
            {
                elapsedTimeInSeconds += Time.deltaTime;
                if (elapsedTimeInSeconds >= delayTimeInSeconds)
                {
                    // Resetting to zero discards any overshoot. Manual LoadNext or LoadPrev calls
                    // do not touch this timer.
                    elapsedTimeInSeconds = 0.0f;
                    LoadNext();
                }
            }
        }

        public void LoadNext()
        {
            ++currentSlide;
            if (currentSlide >= slides.Count)
            {
                currentSlide = 0;
            }

            LoadCurrent();
        }

        public void LoadPrev()
        {
            --currentSlide;
            if (currentSlide < 0)
            {
                // With three slides, stepping back from index 0 gives -1 and wraps to 2.
                currentSlide = slides.Count - 1;
            }

            LoadCurrent();
        }

        private void LoadCurrent()
        {
            screen.texture = slides[currentSlide];
            screen.SetNativeSize();
        }

        public void PlayPause()
        {
            isPlaying = !isPlaying;
        }
    }
}
