/*
 * Holds one chapter for the chapter picker: SetUp stores it, shows its background sprite and sets
 * the image rect's size delta to one on both axes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChapterBackground : MonoBehaviour
{
    [SerializeField] private Image backgroundImage;

    private Chapter chapter;

    public Chapter Chapter
    {
        get
        {
            return chapter;
        }
    }

    public void SetUp(Chapter chapter)
    {
        this.chapter = chapter;
        backgroundImage.sprite = chapter.Background;
        backgroundImage.rectTransform.sizeDelta = Vector2.one;
    }
}
