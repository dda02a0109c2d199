/*
 * Checks LevelObjectives together with ObjectivesUI. Objectives start in list order, completing
 * the current one moves the shown description to the next, and finishing them all hides the
 * container. A scene without objectives keeps the container hidden and logs a message. Completion
 * also runs through ActionCompleteObjective, which finds the holder by ConstantID 7, so Objectives
 * always gives its holder that ID.
 */
using AC;
using Reconstruction;
using Reconstruction.UI.Detail;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ObjectivesTests : GameTest
{
    static LevelObjective Objective(string name, string description)
    {
        // The translated text gets " (en)" appended so a test can tell which text the UI shows.
        // Here the untranslated description is expected.
        return new LevelObjective { shortName = name, description = description, translatedDescription = description + " (en)" };
    }

    static LevelObjectives Objectives(params LevelObjective[] objectives)
    {
        GameObject holder = Obj("Objectives");
        Host.Add<ConstantID>(holder, "constantID", 7);
        return Host.Add<LevelObjectives>(holder, "objectives", objectives);
    }

    [Fact]
    public void ObjectivesStartInOrderAndTheUiFollowsThemAcrossScenes()
    {
        GameObject container = Obj("Container");
        Text description = Host.Add<Text>(Obj("Description", container));
        GameObject ui = Obj("Objectives UI");
        Host.Add<ObjectivesUI>(ui, "objectivesContainer", container, "objectiveDescription", description);
        // Both objects survive scene loads, so the UI can pick up the objectives of the scene that
        // loads next.
        UnityEngine.Object.DontDestroyOnLoad(ui);
        UnityEngine.Object.DontDestroyOnLoad(container);
        // Registers a build callback, so loading "Forest" creates the objectives holder inside
        // that scene.
        Host.Scene("Forest", () => Objectives(Objective("key", "Busca la llave"), Objective("door", "Abre la puerta")));

        SceneManager.LoadScene("Forest");
        Host.Frame();
        Assert.True(container.activeSelf);
        Assert.Equal("Busca la llave", description.text);
        Assert.True(Logged("Objectives\tStart Objective: key, Busca la llave"));

        // Completing "key" moves the UI to "door". Completing "door", the last one, hides the
        // container.
        RunList(1, Action<ActionCompleteObjective>("constantID", 7, "selectedObjectiveName", "key"));
        Assert.Equal("Abre la puerta", description.text);
        RunList(1, Action<ActionCompleteObjective>("constantID", 7, "selectedObjectiveName", "door"));
        Assert.False(container.activeSelf);

        // No build is registered for "Village", so it has no objectives and the container stays
        // hidden.
        SceneManager.LoadScene("Village");
        Assert.False(container.activeSelf);
        Assert.True(Logged("The scene Village no has objectives."));
    }

    [Fact]
    public void OnlyTheCurrentObjectiveMovesOnAndUnknownNamesAreIgnored()
    {
        LevelObjectives objectives = Objectives(Objective("key", "Busca la llave"), Objective("door", "Abre la puerta"), Objective("exit", "Sal"));
        Host.Frame();
        // "door" is not current and "window" does not exist, so "key" stays current. Once "key"
        // completes the current objective becomes "exit", so the earlier completion of "door" was
        // kept and that objective is skipped.
        objectives.TryCompleteObjective("door");
        objectives.TryCompleteObjective("window");
        Assert.Equal("key", objectives.CurrentObjective.shortName);
        objectives.TryCompleteObjective("key");
        Assert.Equal("exit", objectives.CurrentObjective.shortName);
    }
}
