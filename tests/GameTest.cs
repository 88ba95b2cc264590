/*
 * Base class for the xunit tests. Each test derives from it, sends Program text commands such as
 * tap, wait and quit, and finds scene objects by slash paths. The constructor isolates each test:
 * it points PlayerPrefs at an empty file in a private temp folder, forces English, destroys the
 * root objects a previous test left, calls Reset on the save data, and puts back the recorded
 * static fields. It also captures console output in log. Dispose restores the console and deletes
 * the folder. Parallel runs are switched off for the assembly, because this state is process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test: its own PlayerPrefs file, a new SaveData, no scene left, the statics at their defaults.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// xunit builds a new instance for each test, so every test gets its own folder, and Dispose
    /// deletes it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    protected readonly StringWriter log = new StringWriter();

    // The statics the game changes, as declared: read before any test runs the game.
    static readonly List<(FieldInfo, object)> defaults = new[] { typeof(ItemMaster), typeof(GameMaster), typeof(Header), typeof(FooterContents), typeof(SkillButton), typeof(ContentUnit), typeof(SubUnitMaster), typeof(OtherContent) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToList();

    protected GameTest()
    {
        Directory.CreateDirectory(dir);
        // PlayerPrefs reloads whenever this path differs from the one it loaded. 0.json does not
        // exist yet, so the test starts from an empty dictionary.
        Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", Path.Combine(dir, "0.json"));
        // LANGUAGE is the first variable that systemLanguage checks, so this beats the machine's
        // own locale. The Language test switches it to ja.
        Environment.SetEnvironmentVariable("LANGUAGE", "en");
        foreach (GameObject root in Engine.Roots())
        {
            UnityEngine.Object.Destroy(root);
        }
        Save.Reset();
        foreach ((FieldInfo f, object value) in defaults)
        {
            // Arrays are cloned again on each restore, so a test that edits an element never
            // changes the stored default.
            f.SetValue(null, value is Array a ? a.Clone() : value);
        }
        // Set after the teardown above, so log holds only what this test's run prints.
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dir, true);
    }

    // As a new run of the program: the saved file read again into a new SaveData.
    protected void Reload()
    {
        // The copy needs a new name because PlayerPrefs reloads only on a changed path. File.Copy
        // fails if the game has not written the file yet, so the game must have saved first.
        string file = Path.Combine(dir, Guid.NewGuid() + ".json");
        File.Copy(Environment.GetEnvironmentVariable("GAME_PLAYERPREFS"), file);
        Environment.SetEnvironmentVariable("GAME_PLAYERPREFS", file);
        // Clearing the private static instance makes the next Save access create a new SaveData.
        typeof(SavableSingleton<SaveData>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected static SaveData Save => SavableSingleton<SaveData>.Instance;

    protected static void Start(string scene) => Program.Start(scene);
    protected static void Tap(string path) => Program.Run("tap " + path);
    /// <summary>
    /// Invariant formatting keeps the decimal point a dot, as in wait 0.1, whatever the culture.
    /// </summary>
    protected static void Wait(double seconds) => Program.Run(FormattableString.Invariant($"wait {seconds}"));
    protected static GameObject Find(string path) => Program.Find(path);
    protected static string Text(string path) => Find(path).GetComponent<Text>().text;
    protected static bool Shown(string path) => Find(path).activeInHierarchy;
    /// <summary>
    /// Throws if the object has no Selectable, and Find throws on a missing path.
    /// </summary>
    protected static bool Can(string path) => Shown(path) && Find(path).GetComponent<Selectable>().interactable;

    // Every object of the scene, inactive ones too.
    protected static IEnumerable<GameObject> All()
    {
        var stack = new Stack<GameObject>(Engine.Roots());
        while (stack.Count > 0)
        {
            GameObject g = stack.Pop();
            yield return g;
            foreach (Transform c in g.transform)
            {
                stack.Push(c.gameObject);
            }
        }
    }

    /// <summary>
    /// Tagged objects without a Character, or inactive ones, are not counted.
    /// </summary>
    protected static int Alive(string tag) => All().Count(g => g.activeInHierarchy && g.tag == tag && g.GetComponent<Character>() != null);

    /// <summary>
    /// First throws if no active object is tagged MainEnemy.
    /// </summary>
    protected static Enemy Boss => All().First(g => g.activeInHierarchy && g.tag == "MainEnemy").GetComponent<Enemy>();
}
