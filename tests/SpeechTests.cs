/*
 * Checks ActionSpeechExtend. With the expression and background options set, the face image gets a
 * sprite named from the character and expression, the subtitle background gets one named from the
 * background id, and the line is announced through EventManager.OnStartSpeech. A second line
 * without those options hides and clears the face but keeps the last background.
 */
using System.Collections.Generic;
using AC;
using Reconstruction.UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpeechTests : GameTest
{
    [Fact]
    public void SpeechShowsTheExpressionAndSubtitleBackgroundThenSpeaksTheLine()
    {
        Menu faceMenu = AddMenu("FacialExpression", out GameObject faceCanvas);
        Image face = Host.Add<Image>(Obj("Face", faceCanvas));
        Host.Add<FacialExpressionUI>(faceCanvas);
        Menu subtitles = AddMenu("Subtitles", out GameObject subtitlesCanvas);
        Image background = Host.Add<Image>(Obj("Background", subtitlesCanvas));
        Host.Add<SubtitleMenu>(subtitlesCanvas, "background", background);
        faceMenu.TurnOn(false);
        subtitles.TurnOn(false);
        var spoken = new List<string>();
        // Records each spoken line in order.
        EventManager.OnStartSpeech += (speaker, text, lineID) => spoken.Add(text);

        RunList(2, Action<ActionSpeechExtend>("shouldBeShowFacialExpression", true, "characterType", CharacterTypeId.Character_2,
            "expressionType", ExpressionTypeId.Happy, "subtitleBackgroundId", SubtitleBackgroundId.Thought, "changeSubtitleBackground", true, "messageText", "Hola"));
        Assert.True(face.enabled);
        // Sprite names join the enum names, such as Character_2 and Happy, with an underscore.
        Assert.Equal("Character_2_Happy", face.sprite.name);
        Assert.Equal("Subtitle_Thought", background.sprite.name);
        Assert.Equal(new[] { "Hola" }, spoken);

        // Without the options the face is disabled with no sprite, while the background keeps the
        // earlier sprite.
        RunList(2, Action<ActionSpeechExtend>("messageText", "Adiós"));
        Assert.False(face.enabled);
        Assert.Null(face.sprite);
        Assert.Equal("Subtitle_Thought", background.sprite.name);
        Assert.Equal(new[] { "Hola", "Adiós" }, spoken);
    }
}
