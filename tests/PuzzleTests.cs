/*
 * Drives a two-piece drag puzzle through an action list that activates it, starts it, waits for
 * completion and then switches on "solved". The constructor builds pieces whose targets sit at x=0
 * and x=10 and gives them sound clips named "Right" and "Wrong". Puzzle adds the controller with
 * two scatter points and a time limit, and Drop simulates a mouse drag and release. The tests
 * assert on piece positions, the timer label and the order of one-shot sounds.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests : GameTest
{
    readonly GameObject puzzleObject, solved;
    readonly UIPuzzlePiece[] pieces = new UIPuzzlePiece[2];
    readonly Text timeLabel;
    readonly AudioSource audio;

    public PuzzleTests()
    {
        puzzleObject = Obj("Puzzle");
        solved = Obj("Solved", active: false);
        for (int i = 0; i < pieces.Length; i++)
        {
            Transform target = Obj("Target " + i).transform;
            // Target i sits at x = 10·i: piece 0 at 0 and piece 1 at 10.
            target.position = new Vector3(10 * i, 0, 0);
            // A linear ease keeps tween timing predictable for the time-based assertions.
            pieces[i] = Host.Add<UIPuzzlePiece>(Obj("Piece " + i, puzzleObject), "finalPosition", target, "animationEase", DG.Tweening.Ease.Linear,
                "correctSoundClips", new[] { new AudioClip { name = "Right" } }, "errorSoundClips", new[] { new AudioClip { name = "Wrong" } });
        }
        timeLabel = Host.Add<Text>(Obj("Time", puzzleObject));
        audio = Add<AudioSource>("Audio");
    }

    PuzzleController Puzzle(float seconds)
    {
        Transform start0 = Obj("Start 0").transform, start1 = Obj("Start 1").transform;
        start0.position = new Vector3(100, 0, 0);
        start1.position = new Vector3(200, 0, 0);
        // Scatter points sit at x=100 and x=200. After completion the controller waits 2 s before
        // closing.
        return Host.Add<PuzzleController>(puzzleObject, "audioSource", audio, "currentTimeLabel", timeLabel, "piecesStartPoint", new[] { start0, start1 },
            "pieces", pieces, "puzzleTimeInSeconds", seconds, "waitTimeAtEnd", 2f);
    }

    ActionList Play(PuzzleController puzzle)
    {
        // The check action holds the list until the puzzle ends. The tests show the last action
        // runs only when the puzzle is solved.
        ActionList list = Add<ActionList>("List", "actions", new AC.Action[]
        {
            Action<ActionActivatePuzzle>("puzzleController", puzzle, "isActive", true),
            Action<ActionStartPuzzle>("puzzleController", puzzle),
            Action<ActionCheckPuzzleComplete>("puzzleController", puzzle),
            Action<SetActiveAction>("objectToActivate", solved, "isActive", true),
        });
        list.Interact();
        return list;
    }

    void Drop(UIPuzzlePiece piece, Vector3 at)
    {
        // The mouse position is set before the drag, and the drop then happens at that point.
        Input.mousePosition = at;
        piece.OnDrag();
        piece.OnDrop();
    }

    [Fact]
    public void PiecesScatterSnapNearTheirPlaceAndTheSolvedPuzzleCloses()
    {
        PuzzleController puzzle = Puzzle(30);
        Assert.False(puzzleObject.activeSelf);
        ActionList list = Play(puzzle);
        Host.Frame();
        Assert.True(puzzleObject.activeSelf);
        // Right after activation, piece 1 still sits at its target.
        Assert.Equal(new Vector3(10, 0, 0), pieces[1].transform.position);
        Host.Run(2);
        // Each piece has moved to one of the two start points.
        Assert.Equal(300, pieces[0].transform.position.x + pieces[1].transform.position.x);
        // 30 s limit minus 2 s elapsed.
        Assert.Equal("28", timeLabel.text);

        Vector3 start = pieces[0].transform.position;
        // x=50 is far from piece 0's target at 0, so it plays "Wrong" and within 1.2 s returns to
        // its scatter point.
        Drop(pieces[0], new Vector3(50, 0, 0));
        Assert.Equal("Wrong", audio.oneShots[0].name);
        Host.Run(1.2f);
        Assert.Equal(start, pieces[0].transform.position);

        // (1,0,0) is 1 unit from target 0, and (11,1,0) is about 1.4 units from target 10. Both
        // count as near, play "Right" and complete the puzzle.
        Drop(pieces[0], new Vector3(1, 0, 0));
        Drop(pieces[1], new Vector3(11, 1, 0));
        Assert.Equal(new[] { "Wrong", "Right", "Right" }, audio.oneShots.ConvertAll(c => c.name));
        Assert.True(puzzle.PuzzleComplete);
        // After 1 s piece 1 has snapped to its target and the list is still waiting. After 2.5 s
        // in all, past the 2 s end wait, the puzzle closes and the list goes on to activate
        // "solved".
        Host.Run(1);
        Assert.Equal(new Vector3(10, 0, 0), pieces[1].transform.position);
        Assert.True(list.IsRunning());
        Host.Run(1.5f);
        Assert.False(puzzleObject.activeSelf);
        Assert.False(list.IsRunning());
        Assert.True(solved.activeSelf);
    }

    [Fact]
    public void ThePuzzleClosesWhenTheTimeIsUpAndTheCheckStopsTheList()
    {
        // With a 3 s limit the puzzle is open at 2.5 s and closed by 3.5 s. The list then stops
        // without reaching the "solved" action.
        ActionList list = Play(Puzzle(3));
        Host.Run(2.5f);
        Assert.True(puzzleObject.activeSelf);
        Host.Run(1);
        Assert.False(puzzleObject.activeSelf);
        Host.Run(0.5f);
        Assert.False(list.IsRunning());
        Assert.False(solved.activeSelf);
    }
}
