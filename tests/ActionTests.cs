/*
 * Checks game actions (head turning, localized text, showing and hiding objects, movie playback)
 * by building each action with named field values, running it in an action list for a stretch of
 * simulated time, and then asserting on the scene objects the action touched. Each test first sets
 * up its objects through the helpers it inherits from GameTest, then runs the list.
 */
using System.IO;
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ActionTests : GameTest
{
    [Fact]
    public void HeadTurningAimsTheCharactersHeadAtTheTargetThenStops()
    {
        Char npc = Add<Char>("Npc");
        HeadLookController look = Host.Add<HeadLookController>(npc.gameObject);
        // The controller starts disabled, so the later assertion shows that the action itself
        // enabled it.
        look.enabled = false;
        Char target = Add<Char>("Target");
        target.transform.position = new Vector3(10, 0, 10);

        // The target at (10, 0, 10) plus the offset (0, 2, 0) gives the expected look target of
        // (10, 2, 10).
        RunList(1, Action<ActionHeadTurning>("character", npc, "target", target, "headturnOffset", new Vector3(0, 2, 0)));
        Assert.True(look.enabled);
        Assert.Equal(new Vector3(10, 2, 10), look.target);
        // One frame gives the controller a chance to turn. Vector3.Angle treats look.target here
        // as a direction, not as a point.
        Host.Frame();
        Assert.True(Vector3.Angle(npc.transform.forward, look.target) < 0.1f);

        // Stop is expected both to disable the controller and to reset its target to zero.
        RunList(1, Action<ActionHeadTurning>("character", npc, "lookState", ActionHeadTurning.HeadLookState.Stop));
        Assert.False(look.enabled);
        Assert.Equal(Vector3.zero, look.target);
    }

    [Fact]
    public void HeadTurningPlayerFlagsReplaceEitherCharacter()
    {
        HeadLookController playerLook = Host.Add<HeadLookController>(KickStarter.player.gameObject);
        KickStarter.player.transform.position = new Vector3(0, 0, -5);
        Char npc = Add<Char>("Npc");
        HeadLookController npcLook = Host.Add<HeadLookController>(npc.gameObject);
        npc.transform.position = new Vector3(3, 0, 0);

        // isPlayer swaps the player in for the character, so the player looks at the npc at (3, 0,
        // 0). targetIsPlayer swaps the player in for the target, so the npc looks at the player at
        // (0, 0, -5). The expected values include no offset.
        RunList(1, Action<ActionHeadTurning>("isPlayer", true, "character", npc, "target", npc),
            Action<ActionHeadTurning>("targetIsPlayer", true, "character", npc, "target", npc));
        Assert.Equal(new Vector3(3, 0, 0), playerLook.target);
        Assert.Equal(new Vector3(0, 0, -5), npcLook.target);
    }

    [Fact]
    public void LocalizedTextShowsTheVariableInTheCurrentLanguage()
    {
        // Variable 3 holds "Hola" with the single translation "Hello". Language 1 is expected to
        // pick that first translation.
        KickStarter.variablesManager = Host.Create<VariablesManager>("vars", new[] { new GVar { id = 3, textVal = "Hola", translations = { "Hello" } } });
        Text text = Add<Text>("Text");
        Options.SetLanguage(1);
        RunList(1, Action<ActionLocalizateText>("textController", text, "variableId", 3));
        Assert.Equal("Hello", text.text);
    }

    [Fact]
    public void SetActiveFindsItsObjectByParameterConstantIdOrField()
    {
        GameObject byParameter = Obj("A"), byConstantId = Obj("B"), byField = Obj("C"), bySetActive = Obj("D", active: false);
        Host.Add<ConstantID>(byConstantId, "constantID", 5);
        // A can only be reached through parameter 1, even though the first action also names C in
        // its field.
        ActionList list = Add<ActionList>("List", "parameters", new[] { new ActionParameter { ID = 1, objectValue = byParameter } }, "actions", new AC.Action[]
        {
            Action<ActionSetActive>("parameterID", 1, "obToAffect", byField),
            Action<ActionSetActive>("constantID", 5),
            Action<ActionSetActive>("obToAffect", byField),
            Action<SetActiveAction>("objectToActivate", bySetActive, "isActive", true),
        });
        list.Interact();
        Host.Run(1);
        Assert.False(byParameter.activeSelf);
        Assert.False(byConstantId.activeSelf);
        Assert.False(byField.activeSelf);
        // D starts inactive, and SetActiveAction with isActive set to true is expected to turn it
        // on.
        Assert.True(bySetActive.activeSelf);
    }

    ActionPlayEasyMovieTexture Movie(string file, bool willWait, out GameObject canvas, out MediaPlayerCtrl player)
    {
        canvas = Obj("Movie canvas");
        player = Add<MediaPlayerCtrl>("Player");
        return Action<ActionPlayEasyMovieTexture>("videoPath", file, "movieCanvas", canvas, "mediaCtrl", player, "willWait", willWait);
    }

    [Fact]
    public void MovieShowsTheCanvasPlaysAndWaitsUntilItEnds()
    {
        // GetTempFileName creates an empty file, so this path exists, unlike "missing.mp4" further
        // down.
        string video = Path.GetTempFileName();
        ActionPlayEasyMovieTexture movie = Movie(video, true, out GameObject canvas, out MediaPlayerCtrl player);
        Assert.False(canvas.activeSelf);
        ActionList list = RunList(2, movie);
        Assert.True(canvas.activeSelf);
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, player.GetCurrentState());
        Assert.True(list.IsRunning());

        // Ending the player is expected to hide the canvas at once. The list then finishes within
        // 0.3 seconds.
        player.End();
        Assert.False(canvas.activeSelf);
        Host.Run(0.3f);
        Assert.False(list.IsRunning());
    }

    [Fact]
    public void MovieErrorOrSkipHidesTheCanvasAndWithoutWaitingTheListGoesOn()
    {
        ActionList list = RunList(1, Movie("missing.mp4", true, out GameObject canvas, out _));
        Assert.False(canvas.activeSelf);
        Assert.False(list.IsRunning());

        list = RunList(1, Movie(Path.GetTempFileName(), true, out canvas, out MediaPlayerCtrl player));
        // Ending the cutscene acts as a skip: it stops the player and releases the waiting list.
        KickStarter.actionListManager.EndCutscene();
        Assert.False(canvas.activeSelf);
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.STOPPED, player.GetCurrentState());
        Assert.False(list.IsRunning());

        // Without willWait, the list finishes while the movie keeps playing and the canvas stays
        // shown.
        list = RunList(1, Movie(Path.GetTempFileName(), false, out canvas, out player));
        Assert.False(list.IsRunning());
        Assert.True(canvas.activeSelf);
        Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, player.GetCurrentState());

        // This action has no media controller, so the list does not wait even with willWait set,
        // yet Skip still hides the canvas.
        ActionPlayEasyMovieTexture noPlayer = Action<ActionPlayEasyMovieTexture>("movieCanvas", canvas, "willWait", true);
        Assert.False(RunList(1, noPlayer).IsRunning());
        noPlayer.Skip();
        Assert.False(canvas.activeSelf);
    }
}
