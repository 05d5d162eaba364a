// The start: the Unity host's part for one scene. Usage: start GlavnaSkripta|GlavnaSuperHero [DATA_FOLDER]
// Commands on standard input: click X Y | click NAME | key escape | wait SECONDS | look
using System;
using System.Linq;
using UnityEngine;

if (args.Length == 0)
{
    Console.WriteLine("usage: start GlavnaSkripta|GlavnaSuperHero [DATA_FOLDER]");
    return;
}
// The data folder is optional. Without it, saved files go to a folder named data under the working
// directory, which Scena.Start creates if it is missing.
Scena.Start(args[0], args.Length > 1 ? args[1] : "data");
string line;
// The loop ends at the end of input, or once a scene has quit: Host.quit is set at the end of the
// frame in which Application.Quit was called.
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    // Splitting into at most two parts keeps a name with spaces whole, so "click glava desno"
    // clicks the control named "glava desno".
    string[] words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    string[] xy = rest.Split(' ');
    // Two numbers make a point click in GUI coordinates, with the origin at the top left. Any
    // other text after click is taken as a name, so "click 10 x" looks for a control named "10 x".
    if (words[0] == "click" && xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
        Scena.Click(x, y);
    else if (words[0] == "click")
    {
        if (!Scena.Click(rest))
            Console.WriteLine("nothing named " + rest);
    }
    else if (words[0] == "key" && rest == "escape")
        Scena.Key(KeyCode.Escape);
    else if (words[0] == "wait" && float.TryParse(rest, out float seconds))
        Scena.Wait(seconds);
    else if (words[0] == "look")
    {
        Console.WriteLine("volume " + AudioListener.volume);
        foreach ((string control, string label, Rect rect) in Host.drawn)
            Console.WriteLine("drawn " + control + " '" + label + "' " + rect);
        foreach (GameObject o in Host.objects.Where(o => o.screenRect != null && o.activeInHierarchy))
            Console.WriteLine("collider " + o.name + " " + o.screenRect);
        foreach (GameObject o in Host.objects.Where(o => o.renderer?.material.mainTexture != null || o.animation?.lastPlayed != null))
            Console.WriteLine(o.name + ": texture " + o.renderer.material.mainTexture?.name + ", animation " + o.animation.lastPlayed);
        foreach (GameObject o in Host.objects.Where(o => o.audio?.played.Count > 0))
            Console.WriteLine(o.name + ": sound " + o.audio.played.Last());
        foreach (var burst in Host.objects.Where(o => o.GetComponent<ParticleEmitter>()?.emitted > 0).GroupBy(o => o.name))
            Console.WriteLine(burst.Key + ": " + burst.Count() + " bursts");
    }
    else if (words[0] != "")
        Console.WriteLine("commands: click X Y | click NAME | key escape | wait SECONDS | look");
}
