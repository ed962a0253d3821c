// The host's loop: frames of 1/60 s, and the typed commands that stand for the player's touches,
// the keys, the physics and the code outside this project. A frame runs after each command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Host
{
    public const float FrameTime = 1f / 60f;

    private static GameObject s_scene;

    /// <summary>Loads the scene and runs its first frame, where Start runs.</summary>
    public static void Start()
    {
        s_scene = Scene.Build();
        EngineHost.RunFrame(FrameTime);
    }

    /// <summary>Runs one typed command and then a frame; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap" when words.Length == 2:
                Tap(words[1]);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                EngineHost.SetKeyDown(key);
                break;
            case "mouse" when words.Length == 3:
                EngineHost.SetMousePosition(new Vector3(Number(words[1]), Number(words[2])));
                break;
            case "click":
                EngineHost.SetMouseButtonDown(0);
                break;
            case "event" when words.Length == 2:
                Raise(words[1]);
                break;
            case "send" when words.Length == 3:
                Find(words[1])?.SendMessage(words[2]);
                break;
            case "trigger" when words.Length == 3:
            case "untrigger" when words.Length == 3:
                Trigger(words[0] == "trigger", Find(words[1]), Find(words[2]));
                break;
            case "wait" when words.Length == 2:
                for (int frames = (int)Math.Round(Number(words[1]) / FrameTime); frames > 1; frames--)
                    EngineHost.RunFrame(FrameTime);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
        EngineHost.RunFrame(FrameTime);
        return !EngineHost.quitRequested;
    }

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    private static IEnumerable<GameObject> All(GameObject from) =>
        new[] { from }.Concat(Enumerable.Range(0, from.transform.childCount).SelectMany(i => All(from.transform.GetChild(i).gameObject)));

    private static GameObject Find(string name)
    {
        GameObject found = All(s_scene).Where(go => go.name == name).OrderBy(go => !go.activeInHierarchy).FirstOrDefault();
        if (found == null)
            Console.WriteLine("no object " + name);
        return found;
    }

    private static void Tap(string name)
    {
        Button button = Find(name)?.GetComponent<Button>();
        if (button == null)
            Console.WriteLine(name + " is not a button");
        else if (!button.gameObject.activeInHierarchy)
            Console.WriteLine(name + " is hidden");
        else if (!button.interactable)
            Console.WriteLine(name + " is not interactable");
        else
            button.onClick.Invoke();
    }

    /// <summary>Raises a parameterless game event by its name, as the code outside this project does.</summary>
    private static void Raise(string name)
    {
        Type type = typeof(GameManager).Assembly.GetType(name);
        if (type == null || !name.EndsWith("Event") || type.GetConstructor(Type.EmptyTypes) == null)
        {
            Console.WriteLine("no parameterless event " + name);
            return;
        }
        MethodInfo raise = typeof(GlobalEventExtensions).GetMethod(nameof(GlobalEventExtensions.RaiseEventGlobal)).MakeGenericMethod(type);
        raise.Invoke(null, new[] { s_scene.GetComponentInChildren<OutsideCode>(), Activator.CreateInstance(type) });
    }

    /// <summary>The physics' part: A's scripts hear that B's collider came in or went out.</summary>
    private static void Trigger(bool enter, GameObject a, GameObject b)
    {
        if (a == null || b == null)
            return;
        Collider2D collider2D = b.GetComponent<Collider2D>();
        if (collider2D)
            a.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", collider2D);
        else
            a.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", b.GetComponent<Collider>());
    }

    /// <summary>Prints the active panels and patterns, then each active text, image, button and animator, and
    /// where the demo objects stand.</summary>
    private static void Show()
    {
        foreach (string holder in new[] { "Canvas", "Cans" })
        {
            Transform parent = Find(holder).transform;
            Console.WriteLine((holder == "Canvas" ? "panels: " : "patterns: ") + string.Join(", ", Enumerable.Range(0, parent.childCount)
                .Select(i => parent.GetChild(i).gameObject).Where(go => go.activeSelf).Select(go => go.name)));
        }
        foreach (GameObject go in All(s_scene).Where(go => go.activeInHierarchy))
        {
            List<string> parts = new List<string>();
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI tmp)
                parts.Add($"\"{tmp.text}\" {tmp.color}");
            if (go.GetComponent<Text>() is Text text)
                parts.Add($"\"{text.text}\"");
            if (go.GetComponent<Image>() is Image image)
                parts.Add($"image {image.sprite?.name ?? "none"} fill {image.fillAmount.ToString(CultureInfo.InvariantCulture)} {image.color}");
            if (go.GetComponent<Button>() is Button button)
                parts.Add(button.interactable ? "button" : "button (not interactable)");
            if (go.GetComponent<Animator>() is Animator animator)
                parts.Add("IsBoss " + animator.GetBool("IsBoss"));
            Vector3 position = go.transform.position, scale = go.transform.localScale, rotation = go.transform.rotation.eulerAngles;
            if (position.x != 0f || position.y != 0f || position.z != 0f || (parts.Count == 0 && go.GetComponent<MonoBehaviour>() != null && go.transform.IsChildOfDemo()))
                parts.Add("at " + position);
            if (scale.x != 1f || scale.y != 1f || scale.z != 1f || rotation.x != 0f || rotation.y != 0f || rotation.z != 0f)
                parts.Add($"scale {scale} rotation {rotation}");
            if (parts.Count > 0)
                Console.WriteLine(go.name + ": " + string.Join("; ", parts));
        }
        if (VRInputModule.hovered)
            Console.WriteLine("VR hovered: " + VRInputModule.hovered.name);
    }

    private static bool IsChildOfDemo(this Transform transform) =>
        transform.parent != null && (transform.parent.name == "DragonDemo" || transform.parent.name == "VR");
}
