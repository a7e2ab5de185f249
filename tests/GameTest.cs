/*
 * Base for the xUnit tests: each test's constructor points the save folder at a temporary path,
 * wipes the stored preferences, clears the quit flag and boots the game through Host. Helpers
 * drive the game with Host's text commands, such as click, wait and set, and read back what the
 * stub UI holds, such as a Text's string or whether a view's object is active in the hierarchy.
 * Parallel test runs are switched off because the stub engine, the preferences and the environment
 * variable are shared static state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, on an empty save, and drives it through the scene
/// the start builds.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// The process ID keeps the save folders of separate test processes apart; tests within one
    /// process share the folder, and each constructor wipes the preferences instead.
    /// </summary>
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
        PreviewLabs.PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        Host.Boot();
    }

    protected static void Click(string name, int n = 1)
    {
        Host.Run("click " + name + " " + n);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    protected static string Txt(string name)
    {
        return Host.Find<Text>(name).text;
    }

    protected static bool Shown(string name)
    {
        return Host.FindAll<Component>(name).Count > 0;
    }

    protected static bool Open<T>() where T : ViewMono
    {
        // Single throws unless exactly one view of type T exists, so a duplicated or missing view
        // fails the test.
        return UnityEngine.Object.FindObjectsOfType<T>().Single().ViewObject.activeInHierarchy;
    }

    protected static Player Player
    {
        get { return PlayerManager.Instance.player; }
    }

    protected static Car Truck
    {
        get { return CarManager.Instance.currentCar; }
    }

    protected static string LastTip()
    {
        return UnityEngine.Object.FindObjectsOfType<TipView>().Single().ViewObject.transform.GetComponentsInChildren<Text>(true).Single().text;
    }

    protected static string LastSound()
    {
        return SoundManager.Instance.btnAudioSource.oneShots.Last().name;
    }

    /// <summary>Truck, group and track screens to the race scene of track 0.</summary>
    protected static void LoadRace()
    {
        Run("click btnNext", "click btnMap0", "click btnNext", "click btnPlay", "wait 1.1");
    }

    /// <summary>Runs the start as a new process on this test's save and returns what it printed.</summary>
    protected static string Restart(params string[] commands)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
        };
        info.Environment["PERSISTENT_DATA_PATH"] = DataPath;
        using (Process start = Process.Start(info))
        {
            start.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            start.StandardInput.Close();
            string output = start.StandardOutput.ReadToEnd();
            start.WaitForExit();
            // Only the text from the last "== Garage ==" line on is returned; if the process never
            // printed it, LastIndexOf gives -1 and Substring throws.
            return output.Substring(output.LastIndexOf("== Garage =="));
        }
    }
}
