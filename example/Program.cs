// The console host: Unity's part for the game's scripts. It builds the scenes, runs frames, and
// takes a player's clicks and keys on standard input, one command a line.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float Frame = 1 / 50f;
// Kept so that Run can put the real console back after it has sent a command's output to a buffer.
TextWriter console = Console.Out;

Console.WriteLine("Commands: click TAG | down NAME | up NAME | key escape | wait SECONDS | move NAME X Y Z");
Console.WriteLine("          enter NAME OTHER | hit NAME OTHER | particle NAME OTHER | show | quit");
// Engine.Start loads scene 0 and starts its behaviours, and Run then adds one frame, so the first
// scene has run a frame before any command is read.
Run(() => Engine.Start(Scenes.BuildOrder));
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    Run(() => Do(words));
    // The show case in Do does nothing, so the tree is printed here, after that command's frame
    // has run.
    if (words[0] == "show") Show();
}

// Runs the command and then one frame (wait runs the rest of its frames first). Repeated identical log
// lines are printed once with their count, as the console's Collapse does.
void Run(Action command)
{
    var log = new StringWriter();
    Console.SetOut(log);
    try
    {
        command();
        Engine.Step(Frame);
    }
    catch (Exception e)
    {
        // A failing command, such as a missing word, a bad number or an object that Find can't
        // see, prints its message and skips the frame that would have followed it.
        log.WriteLine(e.Message);
    }
    finally
    {
        Console.SetOut(console);
    }
    // GroupBy merges equal lines anywhere in the output, not only neighbours, and prints each at
    // its first occurrence: three equal log lines print once, with (x3).
    foreach (var same in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l))
        Console.WriteLine(same.Count() > 1 ? $"{same.Key} (x{same.Count()})" : same.Key);
}

void Do(string[] w)
{
    switch (w[0])
    {
        case "click":
            if (!Scenes.Click(w[1])) Console.WriteLine($"no button tagged {w[1]} on screen");
            break;
        case "down":
            Find(w[1]).SendMessage("ButtonDown");
            break;
        case "up":
            Find(w[1]).SendMessage("ButtonUp");
            break;
        case "key" when w[1] == "escape":
            Engine.Press(KeyCode.Escape);
            break;
        case "wait":
            // Runs all but the last frame, which Run steps after the command: wait 1 gives
            // Math.Round(1 / 0.02) = 50, so 49 frames run here and 50 in all.
            for (int i = 1; i < Math.Round(float.Parse(w[1]) / Frame); i++) Engine.Step(Frame);
            break;
        case "move":
            Find(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
            break;
        case "enter":
            Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
            break;
        case "hit":
            Find(w[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(w[2]) });
            break;
        case "particle":
            Find(w[1]).SendMessage("OnParticleCollision", Find(w[2]));
            break;
        case "show":
            break;
        default:
            Console.WriteLine("unknown command: " + string.Join(' ', w));
            break;
    }
}

// Only active objects are found, and Run prints the exception as a line.
GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

void Show()
{
    Console.WriteLine($"scene {Scenes.BuildOrder[Application.loadedLevel].name}, timeScale {Time.timeScale}");
    foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) Print(root.transform, 1);
}

void Print(Transform t, int depth)
{
    GameObject o = t.gameObject;
    // Returning here skips the whole subtree of a hidden object.
    if (!o.activeSelf) return;
    string text = o.GetComponent<Text>()?.text, clip = o.GetComponent<Animation>()?.clip;
    string sound = o.GetComponent<AudioSource>()?.isPlaying == true ? " playing" : "";
    Console.WriteLine($"{new string(' ', 2 * depth)}{o.name} [{o.tag}] {t.position}{(text != null ? " \"" + text + "\"" : "")}{sound}{(clip != null ? " clip " + clip : "")}");
    for (int i = 0; i < t.GetChildCount(); i++) Print(t.GetChild(i), depth + 1);
}
