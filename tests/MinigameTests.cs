/*
 * Exercises three minigames on the shared GameTest host: a scrolling bus, a flight stealth game
 * with checkpoints and guard behaviours, and a timed collection game. Each test builds its scene
 * with the Obj, Add and Host helpers. It advances simulated time with Host.Run or single frames
 * with Host.Frame, then asserts on transforms, active flags, animator states and label text. The
 * flight and collect fixtures store the objects they create in fields, so a test must call its
 * fixture before it reads those fields.
 */
using AC;
using Reconstruction.Detail;
using Reconstruction.FlightMiniGame.Detail;
using Reconstruction.TimedMiniGame.Detail;
using Reconstruction.UGUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MinigameTests : GameTest
{
    /// <summary>
    /// Creates a named object and places it in world space, for section origins, waypoints and
    /// marker positions.
    /// </summary>
    static Transform Point(string name, Vector3 position)
    {
        Transform point = Obj(name).transform;
        point.position = position;
        return point;
    }

    /// <summary>
    /// Puts a component on a freshly positioned object, for example a Marker at (0,0,-20) that a
    /// checkpoint uses as the player's start point.
    /// </summary>
    static T At<T>(string name, Vector3 position) where T : Component
    {
        return Host.Add<T>(Point(name, position).gameObject);
    }

    /// <summary>A cutscene that switches on the returned object.</summary>
    static ActionListAsset Cutscene(out GameObject ran)
    {
        // The object starts inactive, so an activeSelf of true later proves the cutscene ran. The
        // single ActionParameter is the slot the collect test reads back after a delivery.
        ran = Obj("Ran", active: false);
        return Host.Create<ActionListAsset>("actions", new[] { Action<SetActiveAction>("objectToActivate", ran, "isActive", true) }, "parameters", new[] { new ActionParameter() });
    }

    [Fact]
    public void BusSectionsScrollTheFrontOneGoesToTheBackAndTheBusBrakesToRest()
    {
        // Four sections spaced 65 units apart on z, at 0, 65, 130 and 195.
        var sections = new Transform[4];
        for (int i = 0; i < 4; i++)
            sections[i] = Point("Section " + i, new Vector3(0, 0, 65 * i));
        Transform final = Obj("Final").transform;
        var bus = Add<BusMovement>("Bus", "speed", 10f, "sections", sections, "finalSection", final, "stoppedVariableID", 4);
        // At speed 10 for 7 seconds every section moves 70 back, so section 1 goes from 65 to -5.
        // Section 0 would reach -70 but is moved to the back by the full loop of 4 × 65 = 260, to
        // 190, which is 65 past section 3 at 125.
        Host.Run(7);
        Assert.False(final.gameObject.activeSelf);
        Assert.Equal(-5, sections[1].localPosition.z, 1);
        Assert.Equal(65, sections[0].localPosition.z - sections[3].localPosition.z, 1);

        // Braking takes time: 20 seconds after the stop the final section is visible but stopped
        // variable 4 is still false. Only after 40 seconds is it true, with the final section at
        // rest between 84.4 and 84.7 on z.
        bus.MakeItStop();
        Host.Run(20);
        Assert.True(final.gameObject.activeSelf);
        Assert.False(LocalVariables.GetBooleanValue(4));
        Host.Run(20);
        Assert.InRange(final.localPosition.z, 84.4, 84.7);
        Assert.True(LocalVariables.GetBooleanValue(4));
    }

    /// <summary>
    /// Filled by FlightMiniGame and read by the two flight tests.
    /// </summary>
    FlightMiniGameController controller;
    FlightMiniGameCheckPoint checkpoint2;
    Hotspot zone1, zone2;
    GameObject gameOverRan, guardCutsceneRan;
    Animator guardAnimator;

    void FlightMiniGame()
    {
        controller = Add<FlightMiniGameController>("Controller", "gameOverCutscene", Cutscene(out gameOverRan));
        zone1 = Add<Hotspot>("Zone 1");
        zone2 = Add<Hotspot>("Zone 2");
        var checkpoint1 = Add<FlightMiniGameCheckPoint>("Checkpoint 1", "marker", At<Marker>("Marker 1", new Vector3(0, 0, -20)), "nextSafeZone", zone1);
        checkpoint2 = Add<FlightMiniGameCheckPoint>("Checkpoint 2", "marker", At<Marker>("Marker 2", new Vector3(20, 0, -20)), "nextSafeZone", zone2);
        // The safe zones and the initial checkpoint decide where the player starts and which zone
        // is switched on when the game starts.
        Host.Set(controller, "safeZones", new[] { zone1, zone2 }, "initialCheckpoint", checkpoint1);

        GameObject guard = Obj("Guard");
        guardAnimator = Host.Add<Animator>(guard);
        guardCutsceneRan = Obj("Guard cutscene", active: false);
        Host.Add<ActionList>(guard, "actions", new[] { Action<SetActiveAction>("objectToActivate", guardCutsceneRan, "isActive", true) });
        // The array order is the loop order the tests expect: idle for 1 s, turn 120° over 0.5 s,
        // then patrol to a single waypoint at (5,0,0).
        var behaviours = new GuardBehaviourBase[]
        {
            Host.Add<GuardBehaviourIdle>(guard, "idleDuration", 1f),
            Host.Add<GuardBehaviourRotate>(guard, "angle", new Vector3(0, 120, 0), "rotationDuration", 0.5f),
            Host.Add<GuardBehaviourPatrol>(guard, "waypoints", new[] { Point("Waypoint", new Vector3(5, 0, 0)) }, "navigationAgent", Host.Add<NavMeshAgent>(guard)),
        };
        Host.Add<AIGuard>(guard, "visionCone", Host.Add<AIConeDetection>(guard), "behaviuors", behaviours);
        // One frame lets the new components run their start-up before a test calls TryStartGame.
        Host.Frame();
    }

    [Fact]
    public void FlightGameStartsAtTheCheckpointAndGuardsRunTheirBehavioursInALoop()
    {
        FlightMiniGame();
        controller.TryStartGame();
        Assert.True(zone1.IsOn());
        Assert.False(zone2.IsOn());
        Assert.Equal(new Vector3(0, 0, -20), KickStarter.player.transform.position);
        Assert.Equal("Idle", guardAnimator.stateName);
        // Trace: after 1.1 s the 1 s idle is over and the state is "Turn_". After 0.6 s more the
        // 0.5 s turn has ended at 120° and the guard walks. Two seconds later it stands at the
        // waypoint and has looped back to Idle.
        Host.Run(1.1f);
        Assert.Equal("Turn_", guardAnimator.stateName);
        Host.Run(0.6f);
        Assert.Equal(120, guardAnimator.transform.eulerAngles.y, 1);
        Assert.Equal("Walking", guardAnimator.stateName);
        Host.Run(2);
        Assert.Equal(new Vector3(5, 0, 0), guardAnimator.transform.position);
        Assert.Equal("Idle", guardAnimator.stateName);
    }

    [Fact]
    public void ASeenPlayerEndsTheFlightGameAndTheReachedCheckpointStartsTheNextRun()
    {
        FlightMiniGame();
        controller.TryStartGame();
        // A speech list left running in the background, which the game over is expected to stop.
        ActionList running = Add<ActionList>("Running", "actions", new AC.Action[] { Action<ActionSpeech>() });
        running.Interact();
        Host.Run(0.5f);
        // One frame after this move the game has ended: the controller is inactive, the background
        // list has stopped, and both the game-over and guard cutscenes have run.
        KickStarter.player.transform.position = new Vector3(0, 0, 5);
        Host.Frame();
        Assert.False(controller.IsActive);
        Assert.False(running.IsRunning());
        Assert.True(gameOverRan.activeSelf);
        Assert.True(guardCutsceneRan.activeSelf);

        // After checkpoint 2 is reached, the next start uses its marker at (20,0,-20) and switches
        // on zone 2 instead of zone 1. The restart also returns the guard to the origin in Idle.
        checkpoint2.OnReached();
        controller.TryStartGame();
        Assert.Equal(new Vector3(20, 0, -20), KickStarter.player.transform.position);
        Assert.False(zone1.IsOn());
        Assert.True(zone2.IsOn());
        Assert.Equal(Vector3.zero, guardAnimator.transform.position);
        Assert.Equal("Idle", guardAnimator.stateName);
    }

    /// <summary>
    /// Filled by CollectMiniGame and read by the collect tests.
    /// </summary>
    CollectObjectsMiniGame collect;
    CollectableBehaviour[] collectables;
    ActionListAsset deliverCutscene;
    GameObject delivered, finished, timeUp, message;
    Text timer, score;

    void CollectMiniGame()
    {
        collectables = new CollectableBehaviour[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject collectable = Obj("Log " + i);
            Host.Add<MeshRenderer>(collectable);
            // Points are 4, 4 and 2, which sum to the target score of 10.
            collectables[i] = Host.Add<CollectableBehaviour>(collectable, "points", i < 2 ? 4f : 2f, "collectableHotspot", Host.Add<Hotspot>(collectable));
        }
        GameObject menu = Obj("Collect menu");
        message = Obj("Message", menu, false);
        timer = Add<Text>("Timer");
        score = Add<Text>("Score");
        Host.Add<CollectObjectsMenu>(menu, "timerLabel", timer, "scoreLabel", score, "messageLabel", message, "timeToShowMessage", 1f);
        deliverCutscene = Cutscene(out delivered);
        // A carry limit of 2 and a target of 10 drive the delivery test, and the 65-second
        // duration drives the time-up test.
        collect = Host.Add<CollectObjectsMiniGame>(Obj("MiniGameController"), "targetScore", 10f, "limitObjectsCanCarry", 2, "deliverMessage", "Faltan",
            "deliverCutscene", deliverCutscene, "collectables", collectables, "gameDuration", 65f, "playerStart", At<Marker>("Start", new Vector3(1, 0, 1)),
            "gameOverCutscene", Cutscene(out timeUp), "finishGameCutscene", Cutscene(out finished));
        Host.Frame();
        // Reset comes before start, so the score shows "0/10" and the timer begins from the full
        // duration.
        collect.ResetGame();
        collect.TryStartGame();
    }

    [Fact]
    public void CollectedItemsUpToTheLimitAddTheirPointsWhenDeliveredUntilTheTarget()
    {
        CollectMiniGame();
        Assert.Equal("0/10", score.text);
        Assert.Equal(new Vector3(1, 0, 1), KickStarter.player.transform.position);
        // One frame after the start, the 65 s duration shows as minutes and unpadded seconds,
        // "1:4".
        Host.Frame();
        Assert.Equal("1:4", timer.text);

        // Picking all three against a limit of 2 shows the message and turns off the third log's
        // renderer. Delivery then counts only 4 + 4 = 8, and the third log has to be picked again
        // to count.
        foreach (CollectableBehaviour collectable in collectables)
            collectable.Picked();
        Assert.True(message.activeSelf);
        Assert.False(collectables[2].GetComponent<MeshRenderer>().enabled);
        collect.DeliverCollectables();
        Assert.Equal("8/10", score.text);
        // The delivery cutscene's first parameter gets the deliver message followed by the 2
        // points still missing (10 − 8).
        Assert.Equal("Faltan 2 leños secos.", deliverCutscene.parameters[0].stringValue);
        Assert.True(delivered.activeSelf);
        Assert.False(finished.activeSelf);
        // 1.1 s is past the 1 s message time, so the message hides.
        Host.Run(1.1f);
        Assert.False(message.activeSelf);

        // Delivering the last 2 points reaches the target: the finish cutscene runs, the game
        // stops, and the message is no longer active in the hierarchy.
        collectables[2].Picked();
        collect.DeliverCollectables();
        Assert.Equal("10/10", score.text);
        Assert.True(finished.activeSelf);
        Assert.False(collect.IsActive);
        Assert.False(message.activeInHierarchy);
    }

    [Fact]
    public void TheCollectGameIsOverWhenTheTimeIsUp()
    {
        CollectMiniGame();
        // 64 s is still inside the 65 s limit. After 66 s the game-over cutscene has run, the
        // timer reads "0" and the game is inactive.
        Host.Run(64);
        Assert.False(timeUp.activeSelf);
        Host.Run(2);
        Assert.True(timeUp.activeSelf);
        Assert.Equal("0", timer.text);
        Assert.False(collect.IsActive);
    }
}
