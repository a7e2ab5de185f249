// The start's host loop: what the Unity player does around the game's code. It loads the Garage
// scene, runs frames, takes the typed commands and prints what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Printed once by Program at start, and also the message Run throws for any line it cannot
    /// match.
    /// </summary>
    public const string Usage = "commands: click NAME [N] | press NAME | release NAME | set NAME VALUE | wait SECONDS | quit";
    /// <summary>
    /// Run advances one frame of this length after each command that succeeds.
    /// </summary>
    public const float FrameTime = 1 / 60f;

    /// <summary>Starts as the player does: time running, the Garage scene loaded and started.</summary>
    public static void Boot()
    {
        // Removing first keeps the handler attached once even if Boot runs again; removing a
        // handler that is not attached does nothing.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        Time.timeScale = 1;
        // The handler is attached before the load so Scenes.Build fills the Garage scene; the
        // frame after it gets a zero step.
        SceneManager.LoadScene("Garage");
        Engine.Frame(0);
    }

    private static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Scenes.Build(scene.name);
    }

    /// <summary>The active objects of that name, in scene order.</summary>
    public static List<T> FindAll<T>(string name) where T : Component
    {
        // Names match exactly and case-sensitively, and objects under hidden panels are left out.
        return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.name == name && c.gameObject.activeInHierarchy).ToList();
    }

    public static T Find<T>(string name, int n = 1) where T : Component
    {
        List<T> found = FindAll<T>(name);
        // n counts from 1: btnBack 3 with two on screen throws "no #3 button 'btnBack' on screen".
        if (found.Count < n)
        {
            throw new ArgumentException("no " + (n > 1 ? "#" + n + " " : "") + typeof(T).Name.ToLowerInvariant() + " '" + name + "' on screen");
        }
        return found[n - 1];
    }

    /// <summary>A tap: pointer down and up, then the button's click when it is interactable.</summary>
    public static void Click(string name, int n = 1)
    {
        Button button = Find<Button>(name, n);
        // The pointer handlers run before the interactable check, so a disabled button still gets
        // down and up, but onClick is skipped and the command fails.
        Press(button.gameObject, true);
        Press(button.gameObject, false);
        if (!button.interactable)
        {
            throw new ArgumentException(name + " is not interactable");
        }
        button.onClick.Invoke();
    }

    public static void Press(GameObject go, bool down)
    {
        if (down)
        {
            // Each active handler on the object or its children gets the call, with a new event
            // object.
            foreach (IPointerDownHandler handler in go.transform.GetComponentsInChildren<IPointerDownHandler>(false))
            {
                handler.OnPointerDown(new PointerEventData());
            }
        }
        else
        {
            foreach (IPointerUpHandler handler in go.transform.GetComponentsInChildren<IPointerUpHandler>(false))
            {
                handler.OnPointerUp(new PointerEventData());
            }
        }
    }

    public static void Wait(float seconds)
    {
        // Rounds up in 0.05 s frames: wait 0.12 runs frames at t = 0, 0.05 and 0.10, three in all;
        // zero or a negative wait runs none.
        for (float t = 0; t < seconds; t += 0.05f)
        {
            Engine.Frame(0.05f);
        }
    }

    /// <summary>Runs one typed command and then one frame. Returns false on quit.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces collapse, so an empty line yields the empty command and the usage error.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        switch (command)
        {
            // A third word picks the nth match, and later words are ignored.
            case "click" when words.Length >= 2:
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                break;
            case "press" when words.Length == 2:
            case "release" when words.Length == 2:
                // Any component finds the object; press sends only pointer down and release only
                // pointer up, so waits can sit between them.
                Press(Find<Component>(words[1]).gameObject, command == "press");
                break;
            case "set" when words.Length == 3:
                Set(words[1], words[2]);
                break;
            case "wait" when words.Length == 2:
                // Invariant culture, so 0.5 parses the same under any locale.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "quit":
                return false;
            default:
                throw new ArgumentException(Usage);
        }
        // Reached only if the command did not throw, so a failed command runs no frame; a quit
        // requested by the game ends the loop like quit.
        Engine.Frame(FrameTime);
        return !Application.quitRequested;
    }

    private static void Set(string name, string value)
    {
        // A name held by both a dropdown and a slider sets the dropdown.
        if (FindAll<Dropdown>(name).Count > 0)
        {
            Find<Dropdown>(name).value = int.Parse(value);
        }
        else
        {
            Find<Slider>(name).value = float.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Every open panel with the texts, images and buttons it shows.</summary>
    public static string Screen()
    {
        StringBuilder s = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (ViewMono view in UnityEngine.Object.FindObjectsOfType<ViewMono>().Where(v => v.ViewObject.activeInHierarchy))
        {
            s.Append("[" + view.GetType().Name + "]\n");
            foreach (Component c in view.ViewObject.transform.GetComponentsInChildren<Component>(false))
            {
                // Each component takes at most one branch: non-empty texts, images named img...,
                // dropdowns, then sliders; the rest, buttons included, are skipped, and size 14 is
                // not shown.
                if (c is Text t && t.text != "")
                {
                    s.Append("  " + t.name + ": " + t.text + (t.fontSize != 14 ? " (size " + t.fontSize + ")" : "") + "\n");
                }
                else if (c is Image && c.name.StartsWith("img"))
                {
                    s.Append("  (" + c.name + ")\n");
                }
                else if (c is Dropdown d)
                {
                    s.Append("  " + d.name + " = " + d.value + "\n");
                }
                else if (c is Slider sl)
                {
                    s.Append("  " + sl.name + " = " + sl.value.ToString(CultureInfo.InvariantCulture) + "\n");
                }
            }
            Button[] buttons = view.ViewObject.transform.GetComponentsInChildren<Button>(false);
            if (buttons.Length > 0)
            {
                // Disabled buttons show in brackets, e.g. buttons: btnPlay (btnBuyCar).
                s.Append("  buttons: " + string.Join(" ", buttons.Select(b => b.interactable ? b.name : "(" + b.name + ")")) + "\n");
            }
        }
        foreach (PlayShare truck in UnityEngine.Object.FindObjectsOfType<PlayShare>())
        {
            // Only active trucks are found, so this shows the model the truck panel switched on.
            s.Append("truck on show: " + truck.name + ", paint " + truck.bodyMaterial.GetColor("_DiffuseColor") + "\n");
        }
        if (SoundManager.Instance != null)
        {
            AudioSource music = SoundManager.Instance.musicAudioCSource;
            s.Append("music: " + music.clip.name + (music.isPlaying ? " playing" : " stopped") + ", volume " + music.volume.ToString(CultureInfo.InvariantCulture) + "\n");
        }
        // Race state is skipped in the Garage and needs an input system to exist.
        if (InputSystem.inputSystem != null && SceneManager.GetActiveScene().name != "Garage")
        {
            s.Append("race: left " + InputSystem.inputSystem.left + ", right " + InputSystem.inputSystem.right + ", brake " + InputSystem.inputSystem.brake
                + ", controller " + InputSystem.inputSystem.controller + ", camera " + RCC_Camera.Instance.cameraMode
                + ", nitro " + GameMgr.Instance.playerCarControll.useNitro + ", time scale " + Time.timeScale + "\n");
        }
        return s.ToString();
    }
}
