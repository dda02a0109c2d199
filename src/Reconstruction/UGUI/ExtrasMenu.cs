/*
 * Extras menu that builds, in Awake, one button per unlockable object and places each under its
 * chapter's page. It uses the audio prefab when the object has audio and the image prefab
 * otherwise. One chapter page is visible at a time, and the next and previous methods step the
 * 1-based chapter number and refresh the page and its label. Buttons refresh their lock state and
 * name in Awake and whenever the menu is enabled again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Reconstruction.UGUI
{
    /// <summary> Menú de extras </summary>
    public class ExtrasMenu : MonoBehaviour
    {
        #region Inspector Fields

        [Header("Unlockable Objects")]
        [SerializeField]
        private UnlockableObjects unlockableObjects;

        [Header("Technical")]
        [SerializeField]
        private ExtrasMenuButton imageButtonPrefab;

        [SerializeField]
        private ExtrasMenuButton audioButtonPrefab;

        [Header("UI")]
        [SerializeField]
        private Text currentChapterText;

        [SerializeField]
        private List<Transform> chaptersParent = new List<Transform>();

        #endregion Inspector Fields

        #region Private

        /// <summary>
        /// The number is 1-based: chapter 1 is chaptersParent[0].
        /// </summary>
        private int currentChapterSelected = 1;

        private List<ExtrasMenuButton> buttonsInstance = new List<ExtrasMenuButton>();

        #endregion Private

        #region Methods

        private void Awake()
        {
            this.InstantiateButtons();
            this.buttonsInstance.ForEach(B => B.RefreshButtonData());

            this.ActivateCurrentChapter();
        }

        private void ActivateCurrentChapter()
        {
            // All pages are hidden before the selected one is shown, so only the selected page
            // stays visible.
            this.chaptersParent.ForEach(p => p.gameObject.SetActive(false));

            this.chaptersParent[this.currentChapterSelected - 1].gameObject.SetActive(true);
            this.RefreshCurrentChapterText();
        }

        private void RefreshCurrentChapterText()
        {
            // Uses two digits, so chapter 3 shows as 03.
            this.currentChapterText.text = this.currentChapterSelected.ToString("00");
        }

        public void SetNextChapter()
        {
            if (this.currentChapterSelected < this.chaptersParent.Count)
            {
                // The check above keeps the number within the page count, and the clamp also caps
                // it at 10.
                this.currentChapterSelected = Mathf.Clamp(this.currentChapterSelected + 1, 1, 10);
                this.ActivateCurrentChapter();
            }
        }

        public void SetPrevChapter()
        {
            if (this.currentChapterSelected > 1)
            {
                this.currentChapterSelected = Mathf.Clamp(this.currentChapterSelected - 1, 1, 10);
                this.ActivateCurrentChapter();
            }
        }

        private void OnEnable()
        {
            // Each enable re-reads every button's lock state and name.
            this.buttonsInstance.ForEach(B => B.RefreshButtonData());
        }

        private void InstantiateButtons()
        {
            foreach (var obj in this.unlockableObjects.GetAllUnlockableObjects())
            {
                if (obj.Audio == null)
                {
                    this.InstantiateImageButton(obj);
                }
                else
                {
                    this.InstantiateAudioButton(obj);
                }
            }
        }

        private void InstantiateImageButton(ObjectToUnlock objectToUnlock)
        {
            var buttonInstance = Instantiate(this.imageButtonPrefab);

            // Asignamos los datos
            buttonInstance.MyReference = objectToUnlock;
            // Chapter is 1-based, so an object in chapter 2 lands under the first child of
            // chaptersParent[1].
            buttonInstance.transform.SetParent(this.chaptersParent[objectToUnlock.Chapter - 1].GetChild(0));
            // SetParent keeps the world scale by default, so the local scale is reset to one after
            // reparenting.
            buttonInstance.transform.localScale = Vector3.one;
            this.buttonsInstance.Add(buttonInstance);
        }

        private void InstantiateAudioButton(ObjectToUnlock objectToUnlock)
        {
            var buttonInstance = Instantiate(this.audioButtonPrefab);

            // Asignamos los datos
            buttonInstance.MyReference = objectToUnlock;
            buttonInstance.transform.SetParent(this.chaptersParent[objectToUnlock.Chapter - 1].GetChild(0));
            buttonInstance.transform.localScale = Vector3.one;
            this.buttonsInstance.Add(buttonInstance);
        }

        #endregion Methods
    }
}
