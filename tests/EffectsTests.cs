/*
 * Checks three small effects. The first is a slide show that advances on a timer, wraps at both
 * ends and can pause. The second is a renderer whose texture offset scrolls and wraps below one.
 * The third is a persister that keeps the first instance across scene loads and drops later
 * copies.
 */
using Reconstruction.UGUI.Detail;
using Reconstruction.Util.Detail;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest
{
    [Fact]
    public void SlideShowAdvancesEveryDelayWrapsBothWaysAndPauses()
    {
        var slides = new[] { new Texture { name = "0", width = 640 }, new Texture { name = "1" }, new Texture { name = "2" } };
        RawImage screen = Add<RawImage>("Screen");
        var show = Add<SlideShow>("Slides", "slides", slides, "screen", screen, "delayTimeInSeconds", 3f);
        Host.Frame();
        Assert.Same(slides[0], screen.texture);
        // The screen takes the width of the shown texture, 640 for the first slide.
        Assert.Equal(640, screen.rectTransform.sizeDelta.x);
        Host.Run(3);
        Assert.Same(slides[1], screen.texture);
        // From slide 1, two steps back go to 0 and then wrap to 2. Next from 2 wraps to 0.
        show.LoadPrev();
        show.LoadPrev();
        Assert.Same(slides[2], screen.texture);
        show.LoadNext();
        Assert.Same(slides[0], screen.texture);

        show.PlayPause();
        // Paused for 4 s, longer than the 3 s delay, the slide does not change. After resuming,
        // 3.1 s gives one step.
        Host.Run(4);
        Assert.Same(slides[0], screen.texture);
        show.PlayPause();
        Host.Run(3.1f);
        Assert.Same(slides[1], screen.texture);
    }

    [Fact]
    public void MoveUVsScrollsTheTextureOffsetWithinOne()
    {
        MeshRenderer renderer = Add<MeshRenderer>("Water");
        Host.Add<MoveUVs>(renderer.gameObject);
        Host.Run(1.5f);
        // The offset grows by 0.5 per second here: 1.5 s gives 0.75, and 2.5 s gives 1.25, which
        // wraps to 0.25.
        Assert.Equal(0.75, renderer.material.mainTextureOffset.x, 2);
        Host.Run(1);
        Assert.Equal(0.25, renderer.material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void ObjectPersisterKeepsTheFirstInstanceAndLaterCopiesGo()
    {
        Host.Scene("A", () => Add<ObjectPersister>("Persister"));
        Host.Scene("B", () => Add<ObjectPersister>("Persister"));
        SceneManager.LoadScene("A");
        ObjectPersister first = ObjectPersister.Instance;
        SceneManager.LoadScene("B");
        Assert.Same(first, ObjectPersister.Instance);
        Assert.True(first);
        Assert.Single(Object.FindObjectsOfType<ObjectPersister>());
    }
}
