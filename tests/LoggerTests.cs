/*
 * Checks logging. The debug-log action prefixes each message with a coloured level tag. The logger
 * writes only enabled types: as tab-separated text outside the editor, and as a coloured,
 * time-stamped line in the editor. The second test turns a type off, then reloads the settings
 * from their JSON file so later tests see the originals.
 */
using System;
using System.IO;
using AC;
using UnityEngine;
using Utils.Debugger;
using Utils.Debugger.Detail;
using Xunit;

public class LoggerTests : GameTest
{
    [Fact]
    public void DebugLogActionLogsTheMessageWithItsLevelTag()
    {
        RunList(1, Action<ActionDebugLog>("message", "uno"), Action<ActionDebugLog>("message", "dos", "logType", ActionDebugLog.LogType.Warning),
            Action<ActionDebugLog>("message", "tres", "logType", ActionDebugLog.LogType.Error));
        Assert.Equal(new[] { "Log: <color=blue>AC Log => </color>uno", "Log: <color=yellow>AC Warning => </color>dos", "Log: <color=red>AC Error => </color>tres" }, Host.logs);
    }

    [Fact]
    public void LoggerWritesEnabledTypesColouredInTheEditorAndTabSeparatedElsewhere()
    {
        Utils.Debugger.Logger.Log("uno", DebugLogType.Tracking);
        Application.isEditor = true;
        Utils.Debugger.Logger.Log("dos", DebugLogType.Objectives);
        try
        {
            // Only Objectives is listed, and as inactive, so "tres" is dropped while Tracking,
            // which is not listed, still logs "cuatro".
            Host.Set(LoggerSettings.Instance.EnabledLogs, "items", new[] { new LogItem { type = DebugLogType.Objectives, isActive = false } });
            Utils.Debugger.Logger.Log("tres", DebugLogType.Objectives);
            Utils.Debugger.Logger.Log("cuatro", DebugLogType.Tracking);
        }
        finally
        {
            // Reloaded in finally, so the change to enabled logs cannot leak into other tests.
            JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "LoggerSettings.json")), LoggerSettings.Instance);
        }
        Assert.Equal(3, Host.logs.Count);
        Assert.Matches(@"^Log: [\d.]+\tTracking\tuno$", Host.logs[0]);
        Assert.Matches(@"^Log: \[[\d.]+\] <color=green>Objectives:</color> dos\n$", Host.logs[1]);
        Assert.Matches(@"^Log: \[[\d.]+\] <color=white>Tracking:</color> cuatro\n$", Host.logs[2]);
    }
}
