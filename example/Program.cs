// The host example: it does the engine's part on the stand-ins in stubs/. It loads a play mode's
// scene, runs its frames on the real clock, prints what a player sees and takes taps from the
// keyboard: a tile's number, `retry`, or an empty line to redraw.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

if (args.Length == 0 || !GameScene.Modes.Contains(args[0]))
{
    Console.WriteLine("usage: dotnet run --project example -- MODE [WORD...]");
    Console.WriteLine("MODE: " + string.Join(", ", GameScene.Modes));
    return 1;
}
GameScene scene = GameScene.Load(args[0], args.Skip(1).Select(w => w.ToLowerInvariant()).ToArray());
BlockingCollection<string> input = new BlockingCollection<string>();
new Thread(() =>
{
    for (string typed; (typed = Console.ReadLine()) != null;)
    {
        input.Add(typed);
    }
    input.CompleteAdding();
}) { IsBackground = true }.Start();

Stopwatch clock = Stopwatch.StartNew();
PlayerLoop.Frame(0f);
string open = scene.OpenPanels();
Console.WriteLine(scene.Screen());
while (!input.IsCompleted)
{
    // As in Unity, a tap is handled at the start of a frame, before the scripts' Update.
    bool typed = input.TryTake(out string line, 40);
    if (typed && line.Trim() == "retry")
    {
        scene.Retry();
    }
    else if (typed && int.TryParse(line, out int tile))
    {
        scene.Tap(tile - 1);
    }
    PlayerLoop.Frame((float)clock.Elapsed.TotalSeconds);
    clock.Restart();
    if (typed || open != scene.OpenPanels())
    {
        open = scene.OpenPanels();
        Console.WriteLine(scene.Screen());
    }
}
return 0;
