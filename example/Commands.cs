// The start's commands, one a line: each plays a frame or more and answers with the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Commands
{
    // The game's start: its levels registered, the menu loaded and its first frame played.
    public static string Begin()
    {
        Levels.Register();
        EngineHost.Load("Main");
        EngineHost.Frame();
        return Screen();
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string said = "";
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length == 2:
                said = Click(words[1]);
                EngineHost.Frame();
                break;
            case "hold" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && int.TryParse(words[2], out int frames):
                EngineHost.Hold(key);
                Wait(frames);
                EngineHost.Release(key);
                break;
            case "tilt" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x):
                EngineHost.Tilt(x);
                break;
            case "wait" when words.Length == 2 && int.TryParse(words[1], out int frames):
                Wait(frames);
                break;
            case "show" when words.Length == 2:
                GameObject shown = GameObject.Find(words[1]);
                said = shown == null ? $"no {words[1]} here\n"
                    : FormattableString.Invariant($"{words[1]} at ({shown.transform.position.x:0.###}, {shown.transform.position.y:0.###}), sprite {shown.GetComponent<SpriteRenderer>()?.sprite?.name ?? "none"}\n");
                break;
            case null:
                return "";
            default:
                return $"unknown command: {line}\n";
        }
        return said + Screen();
    }

    // The level, the time scale, the volume, the canvases that are on, and each Text.
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder(FormattableString.Invariant($"[{EngineHost.level}] time {Time.timeScale} volume {AudioListener.volume}\n"));
        screen.Append("canvases: " + string.Join(", ", Object.FindObjectsOfType(typeof(Canvas)).Cast<Canvas>().Where(c => c.enabled).Select(c => c.gameObject.name)) + "\n");
        foreach (Text text in Object.FindObjectsOfType(typeof(Text)))
        {
            screen.Append($"{text.gameObject.name}: {text.text}\n");
        }
        return screen.ToString();
    }

    // A UI button or pointer event: the public method of that name on the first behaviour in the level that has it.
    static string Click(string method)
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType(typeof(MonoBehaviour)))
        {
            MethodInfo found = behaviour.GetType().GetMethod(method, Type.EmptyTypes);
            if (found == null) continue;
            try
            {
                found.Invoke(found.IsStatic ? null : behaviour, null);
                return "";
            }
            catch (TargetInvocationException e)
            {
                return $"error in {method}: {e.InnerException.Message}\n";
            }
        }
        return $"no button {method} here\n";
    }

    static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++) EngineHost.Frame();
    }
}
