/*
 * Chapter picker menu. Each enable rebuilds one background per unlocked chapter, shows the one
 * whose id matches the remembered selection and toggles the side arrows. The arrows step the
 * selected id to the next or previous unlocked chapter, fade the camera out, then fade back in
 * with the new chapter shown. Play fades out, loads the selected chapter's scene and closes the
 * menu. The selection survives across enables, starting at the enum's zero value.
 */
using System.Collections;
using System.Collections.Generic;
using AC;
using UnityEngine;
using UnityEngine.UI;

public class SelectChapterUI : MonoBehaviour {
    [Header("Adventure Creator References")]
    [SerializeField] private string selectChapterMenuName = "Chapters Menu";
    [SerializeField] private float fadeDuration = 0.5f;

    [Header("Internal UI References")]
    [SerializeField] private Text chapterNameLabel;
    [SerializeField] private GameObject leftButton;
    [SerializeField] private GameObject rightButton;

    [Header("Internal References")]
    [SerializeField] private RectTransform backgroundsParent;
    [Header("External References")]
    [SerializeField] private UnlockableChapters unlockableChapters;
    [SerializeField] private ChapterBackground backgroundsPrefab;

    /// <summary>
    /// Compared by underlying value in RefreshLateralButtons, and clamped at 0 when stepping back.
    /// </summary>
    private UnlockableChaptersId currentSelectedChapter;
    private List<ChapterBackground> backgrounds = new List<ChapterBackground>();
    private Menu _menu;

    void OnEnable()
    {
        DeleteBackgrounds();
        InstantiateBackgrounds();
        RefreshCurrentChapter();
        RefreshLateralButtons();
    }

    private void DeleteBackgrounds()
    {
        backgrounds.ForEach(b => {
            Destroy(b.gameObject);
        });
        // Destroy takes effect at the end of the frame, so clearing the list now keeps lookups
        // later in this same OnEnable from finding the old backgrounds.
        backgrounds.Clear();
    }

    private void InstantiateBackgrounds()
    {
        foreach (Chapter chapter in unlockableChapters.Chapters)
        {
            if (chapter.IsUnlocked)
            {
                CreateBackgorund(chapter);
            }
        }
    }

    private void CreateBackgorund(Chapter chapter)
    {
        var background = Instantiate(backgroundsPrefab);
        // SetParent keeps the world transform by default, so local position and scale are reset
        // afterwards to place the background at the parent's origin at unit scale.
        background.transform.SetParent(backgroundsParent);
        background.transform.localPosition = Vector3.zero;
        background.transform.localScale = Vector3.one;
        background.SetUp(chapter);
        backgrounds.Add(background);
    }

    private void RefreshCurrentChapter()
    {
        var currentBackground = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
        // When the selected id has no unlocked background, everything is left as it was, including
        // the label.
        if (currentBackground != null)
        {
            backgrounds.ForEach(c => c.gameObject.SetActive(false));

            currentBackground.gameObject.SetActive(true);
            chapterNameLabel.text = currentBackground.Chapter.Name;
        }
    }

    private void RefreshLateralButtons()
    {
        leftButton.SetActive(currentSelectedChapter > 0);
        // The right arrow compares the id's value with the last background index: with two
        // unlocked backgrounds, it shows only while the value is below 1.
        rightButton.SetActive(currentSelectedChapter < (UnlockableChaptersId)(backgrounds.Count - 1));
    }

    public void OnNextChapterPressed()
    {
        ChapterBackground background;
        // Steps upward one id at a time until an unlocked background matches or Chapter_3 is
        // reached, skipping locked chapters in between.
        while (currentSelectedChapter != UnlockableChaptersId.Chapter_3)
        {
            currentSelectedChapter++;
            background = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
            if (background != null)
            {
                break;
            }
        }

        background = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
        StartCoroutine(FadeOut(delegate {
            ChangeChapter();
        }));
    }

    public void OnPreviousChapterPressed()
    {
        ChapterBackground background;
        while (currentSelectedChapter != 0)
        {
            var invalidValueToClamp = currentSelectedChapter - 1;
            // Clamping to 0..99 keeps the value from going below zero; the loop also ends once it
            // reaches 0.
            currentSelectedChapter = (UnlockableChaptersId)Mathf.Clamp((int)invalidValueToClamp, 0, 99);
            background = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
            if (background != null)
            {
                break;
            }
        }

        background = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
        StartCoroutine(FadeOut(delegate {
            ChangeChapter();
        }));
    }

    public void OnPlayButtonPressed()
    {
        StartCoroutine(FadeOut(delegate {
            StartChapter();
        }));
    }

    private void ChangeScene(string sceneName)
    {
        SceneInfo sceneInfo = new SceneInfo(sceneName, -1);
        KickStarter.sceneChanger.ChangeScene(sceneInfo, false, false);
        KickStarter.sceneChanger.DestroyOldPlayer();
    }

    private void CloseSelectChapterMenu()
    {
        _menu = PlayerMenus.GetMenuWithName(selectChapterMenuName);
        if (_menu != null)
        {
            _menu.TurnOff(true);
        }
    }

    /// <summary>
    /// The side arrows stay hidden during the fade. ChangeChapter shows them again through
    /// RefreshLateralButtons, while the Play path leaves them hidden.
    /// </summary>
    private IEnumerator FadeOut(System.Action callBackAfterFade)
    {
        DisableLateralButtons();
        KickStarter.mainCamera.FadeOut(fadeDuration, true);
        yield return new WaitForSeconds(fadeDuration);
        callBackAfterFade();
    }

    private void StartChapter()
    {
        var background = backgrounds.Find(c => c.Chapter.Id == currentSelectedChapter);
        ChangeScene(background.Chapter.SceneName);
        CloseSelectChapterMenu();
    }

    private void ChangeChapter()
    {
        KickStarter.mainCamera.FadeIn(fadeDuration, true);
        RefreshCurrentChapter();
        RefreshLateralButtons();
    }

    private void DisableLateralButtons()
    {
        leftButton.SetActive(false);
        rightButton.SetActive(false);
    }
}
