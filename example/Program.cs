// The host's part: the engine and its scenes are not here, so this builds each level's objects in
// code, plays frames from typed commands and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each played frame advances by this much unscaled time, so wait 1 plays 30 frames and wait
    /// 0.1 plays 3.
    /// </summary>
    const float FrameSeconds = 1f / 30;
    /// <summary>
    /// Copied into each level's timerClass, so every load starts the countdown at 60 seconds.
    /// </summary>
    const float TimeLimit = 60;
    /// <summary>
    /// Custom style names for the shared skin; the GUI stub prints each button as button plus its
    /// style name, such as button retry.
    /// </summary>
    static readonly string[] styles = { "default", "continue", "retry", "mission select", "pause", "next mission", "mission label" };
    /// <summary>
    /// Indexed by level minus 6: level 6 gets lions, 7 wolves and 8 boars.
    /// </summary>
    static readonly string[] predators = { "Lion", "Wolf", "Boar" };
    static GunHanddle gun;

    public static void Main(string[] args)
    {
        Load(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Load(int level)
    {
        Engine.BuildLevel = BuildLevel;
        Engine.LoadLevel(level);
    }

    // Every command but wait plays one frame; then the state and the last OnGUI pass are printed.
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // The frame count is rounded, so wait 60.1 plays 1803 frames; with no number after
                // wait, words[1] throws.
                for (int frame = 0; frame < Math.Round(float.Parse(words[1]) / FrameSeconds); frame++)
                {
                    Engine.Frame(FrameSeconds);
                }
                break;
            case "kill":
                // The first Enemy-tagged object in creation order is removed; with none left, the
                // frame still plays.
                GameObject enemy = GameObject.FindGameObjectsWithTag("Enemy").FirstOrDefault();
                if (enemy != null)
                {
                    UnityEngine.Object.Destroy(enemy);
                }
                Engine.Frame(FrameSeconds);
                break;
            case "attack":
                // Raises the static attack flag as an animal's hit would; its effects show over
                // later frames.
                Animal_attack.isDrawBloodTexture = true;
                Engine.Frame(FrameSeconds);
                break;
            case "lion":
                sher_aya.nas_oye = true;
                Engine.Frame(FrameSeconds);
                break;
            case "escape":
                Engine.Frame(FrameSeconds, KeyCode.Escape);
                break;
            case "click":
                // Coordinates are pixels on the fixed 1920 by 1080 screen; the first drawn button
                // that contains the point takes the click.
                Engine.Frame(FrameSeconds, KeyCode.None, (float.Parse(words[1]), float.Parse(words[2])));
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                return;
        }
        // Mission keys 1 to 8 whose pref is 1, comma-joined, such as Mission3 after level 3 is
        // cleared.
        string missions = string.Join(",", Enumerable.Range(1, 8).Select(n => "Mission" + n).Where(key => PlayerPrefs.GetInt(key) == 1));
        Console.WriteLine("level " + Application.loadedLevel + " | timer " + timerClass.myTimer.ToString("0.00")
            + " | enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length + " | timeScale " + Time.timeScale
            + " | volume " + AudioListener.volume + " | gun " + (gun != null && gun.enabled ? "on" : "off") + " | prefs " + missions);
        foreach (string item in Engine.drawn)
        {
            Console.WriteLine("  " + item);
        }
    }

    // Level 0 is the mission select, 1 to 5 the kill-deer missions, 6 to 8 the save-deer missions.
    static void BuildLevel(int level)
    {
        // Cleared first so that the mission select, which has no player, reports the gun as off.
        gun = null;
        if (level == 0)
        {
            new GameObject("Mission select").AddComponent<AdmobInterstitial>();
            return;
        }
        GameObject player = new GameObject("Player");
        // Start runs after the build, when the load calls StartNew, so it reads the limit set
        // here.
        timerClass timer = player.AddComponent<timerClass>();
        timer.timeLimit = TimeLimit;
        gun = player.AddComponent<GunHanddle>();
        // These are the candidates for the script's component fields, matched by type, so a field
        // with no fitting part stays null.
        Component[] parts = { player.AddComponent<FPSController>(), player.AddComponent<FPSInputController>(), gun, timer };
        bool saveDeer = level > 5;
        // Kill-deer levels get twice the level number in deer (level 3 gets 6, level 4 gets 8);
        // save-deer levels get 3 predators.
        for (int i = 0; i < (saveDeer ? 3 : level * 2); i++)
        {
            new GameObject(saveDeer ? predators[level - 6] : "Deer").tag = "Enemy";
        }
        GameObject controller = new GameObject("Controller");
        MonoBehaviour script;
        if (saveDeer)
        {
            script = controller.AddComponent<SAVEDEER>();
            controller.AddComponent<AudioSource>();
        }
        else
        {
            script = controller.AddComponent<GamePlay>();
            new GameObject("Lion").AddComponent<sher_aya>();
        }
        GUISkin skin = new GUISkin { customStyles = styles.Select(name => new GUIStyle { name = name }).ToArray() };
        // The inspector's part: every field that the script reads, art as blank named placeholders.
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            // Only exact type matches count; the blank is named after the field, so the drawn
            // output shows names such as failDialogue.
            if (field.FieldType == typeof(Texture))
            {
                field.SetValue(script, new Texture { name = field.Name });
            }
            else if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(script, new AudioClip { name = field.Name });
            }
            else if (field.FieldType == typeof(GUISkin))
            {
                field.SetValue(script, skin);
            }
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
            {
                // Any component-typed field gets the first part that is an instance of its type.
                field.SetValue(script, Array.Find(parts, field.FieldType.IsInstanceOfType));
            }
        }
    }
}
