// The start: plays the engine's part. It builds the scene, steps frames at 60 a second and takes
// typed commands, one a line: tap PATH, wait SECONDS, show [PATH], quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Prologue");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Run(line))
            {
                return;
            }
        }
        Run("quit");
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.LoadScene(scene);
        Engine.Step();
    }

    // Runs one command; false once the game has quit.
    public static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        switch (words.Length > 0 ? words[0] : string.Empty)
        {
            case "tap":
                Tap(argument);
                Engine.Step();
                break;
            case "wait":
                for (int i = (int)(float.Parse(argument, CultureInfo.InvariantCulture) * 60); i > 0; i--)
                {
                    Engine.Step();
                }
                break;
            case "show":
                Console.Write(Show(argument));
                break;
            case "quit":
                Engine.Quit();
                return false;
            case "":
                break;
            default:
                Console.WriteLine("commands: tap PATH, wait SECONDS, show [PATH], quit");
                break;
        }
        return true;
    }

    // PATH: names from a scene root joined by '/'.
    public static GameObject Find(string path)
    {
        string[] names = path.Split('/', 2);
        GameObject root = Engine.Roots().Find(g => g.name == names[0]);
        if (root == null || names.Length == 1)
        {
            return root;
        }
        Transform found = root.transform.FindChild(names[1]);
        return found == null ? null : found.gameObject;
    }

    // As on a screen: an inactive or not interactable button takes no tap.
    static void Tap(string path)
    {
        GameObject target = Find(path);
        if (target == null)
        {
            Console.WriteLine("no such object: " + path);
            return;
        }
        Selectable selectable = target.GetComponent<Selectable>();
        if (!target.activeInHierarchy || selectable == null || !selectable.interactable)
        {
            return;
        }
        if (selectable is Toggle)
        {
            ((Toggle)selectable).isOn = !((Toggle)selectable).isOn;
        }
        else if (selectable is Button)
        {
            ((Button)selectable).onClick.Invoke();
        }
    }

    // "path: text" for each active Text under PATH, or in the whole scene.
    public static string Show(string path)
    {
        if (path.Length > 0)
        {
            return Show(Find(path), path);
        }
        string shown = string.Empty;
        foreach (GameObject root in Engine.Roots())
        {
            shown += Show(root, root.name);
        }
        return shown;
    }

    // Each child itself, so that children of one name each print their own text.
    static string Show(GameObject target, string path)
    {
        string shown = string.Empty;
        if (target == null || !target.activeInHierarchy)
        {
            return shown;
        }
        Text text = target.GetComponent<Text>();
        if (text != null)
        {
            shown += path + ": " + text.text.Replace("\n", "\\n") + "\n";
        }
        foreach (Transform child in target.transform)
        {
            shown += Show(child.gameObject, path + "/" + child.gameObject.name);
        }
        return shown;
    }
}
