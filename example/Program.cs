// Does the host's part that Unity would: builds one script's scene on the stand-in engine in stubs/
// and plays it frame by frame.  dotnet run --project example -- SCRIPT [WORD]...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using UnityEngine;

// Length of each simulated frame in seconds; the default one second plays Math.Round(1 / 0.02) =
// 50 frames.
const float frame = 0.02f;
// GetType returns null for a missing or unknown name, so both cases throw with the usage text; the
// name is looked up in the assembly that holds splash.
Type type = (args.Length > 0 ? typeof(splash).Assembly.GetType(args[0]) : null)
    ?? throw new ArgumentException("usage: SCRIPT [WORD]..., where SCRIPT is a script's class name");
GameObject holder = new GameObject(args[0]);
MonoBehaviour script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(holder, null);
// Each public Texture or GUISkin field gets a placeholder named after the field, so a drawn
// texture shows up in the output under that field name.
foreach (var field in type.GetFields())
    if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name });
    else if (field.FieldType == typeof(GUISkin)) field.SetValue(script, new GUISkin { name = field.Name });

float seconds = 1;
string tag = "Player";
List<(float x, float y)> clicks = new List<(float x, float y)>();
// A word is split at its first '=' only, so a value may itself hold '='; a bare word other than
// right becomes a field name with an empty value.
foreach (string word in args[1..])
{
    string[] pair = word.Split('=', 2);
    string value = pair.Length > 1 ? pair[1] : "";
    // Nothing below releases button 1, so right holds the right button for the whole run.
    if (word == "right") Input.Press(1);
    else if (pair[0] == "seconds") seconds = float.Parse(value, CultureInfo.InvariantCulture);
    else if (pair[0] == "screen") (Screen.width, Screen.height) = (int.Parse(value.Split('x')[0]), int.Parse(value.Split('x')[1]));
    else if (pair[0] == "click") clicks.Add((float.Parse(value.Split(',')[0], CultureInfo.InvariantCulture), float.Parse(value.Split(',')[1], CultureInfo.InvariantCulture)));
    else if (pair[0] == "tag") tag = value;
    else
    {
        var field = type.GetField(pair[0]) ?? throw new ArgumentException("no field " + pair[0]);
        // Invariant culture means decimals take a dot; text that does not convert to the field's
        // type throws.
        field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }
}

EnemySpawner spawner = script as EnemySpawner;
Collider visitor = null;
// A spawner needs scene objects that words cannot supply: two prefabs, three spawn points at (0,
// 0, 0), (10, 0, 5) and (20, 0, 10), and one renderer.
if (spawner != null)
{
    // The visitor carries the tag from tag=, Player when none is given.
    visitor = new GameObject("Visitor") { tag = tag }.AddComponent<Collider>();
    spawner.enemyPrefabs = new[] { new GameObject("Enemy1"), new GameObject("Enemy2") };
    spawner.spawnPoints = new Transform[3];
    for (int i = 0; i < 3; i++)
    {
        spawner.spawnPoints[i] = new GameObject("SpawnPoint" + i).transform;
        spawner.spawnPoints[i].position = new Vector3(10 * i, 0, 5 * i);
    }
    spawner.disableRenderers = new[] { new GameObject("TriggerMesh").AddComponent<MeshRenderer>() };
}
if (script is scope sniper) sniper.scopeCam = new GameObject("ScopeCamera").AddComponent<Camera>();

// The loop ends early once the script's object leaves the scene, as Destroy or LoadLevel remove
// it.
for (int i = 0; i < Math.Round(seconds / frame) && Player.scene.Contains(holder); i++)
{
    // Click i is pressed before frame i, so that frame's OnGUI sees it, and Release right after
    // keeps it to one frame.
    if (i < clicks.Count) Input.Press(0, clicks[i].x, clicks[i].y);
    if (spawner != null) spawner.OnTriggerStay(visitor);
    Player.Frame(frame);
    Input.Release(0);
    // Sleeping the frame length runs in real time and gives WWW downloads wall-clock time to
    // finish.
    Thread.Sleep(TimeSpan.FromSeconds(frame));
}

// Only the last frame's controls remain, since Player.Frame clears GUI.drawn at its start.
foreach (var (rect, content) in GUI.drawn) Console.WriteLine("drew " + rect + " " + (content ?? "(no texture)"));
if (script is scope aim) Console.WriteLine("scopeCam enabled " + aim.scopeCam.enabled + ", pixelRect " + aim.scopeCam.pixelRect);
if (spawner != null) Console.WriteLine("renderer enabled " + spawner.disableRenderers[0].enabled);
Console.WriteLine("Screen.lockCursor " + Screen.lockCursor + ", Cursor.visible " + Cursor.visible);
