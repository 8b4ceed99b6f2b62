// The start: the host's part of the engine. Loads level 0, then reads commands, one a line, until the input ends
// or the game quits, and prints what the screen would show after each:
//   hold KEY... / release KEY...   keys w a s d space escape mouse
//   mouse X Y                      the pointer, in pixels from the bottom-left
//   click TEXT                     the on-screen button with that caption
//   wait SECONDS                   game frames of 0.02 s
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var held = new HashSet<string>();
Host.LevelBuilder = Scenes.Build;
Application.LoadLevel(0);
Frame();
Show();
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1].Trim() : "";
    switch (words[0])
    {
        case "hold":
        case "release":
            foreach (var key in rest.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (words[0] == "hold") held.Add(key); else held.Remove(key);
            // The project's input settings.
            Input.SetAxis("Horizontal", Axis("a", "d"));
            Input.SetAxis("Vertical", Axis("s", "w"));
            Input.SetButton("Shoot", held.Contains("space"));
            Input.SetButton("Escape", held.Contains("escape"));
            Input.SetMouseButton(0, held.Contains("mouse"));
            Frame();
            break;
        case "mouse":
            var xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
            Frame();
            break;
        case "click":
            if (!Host.Click(rest))
            {
                Console.WriteLine($"\"{rest}\" is not on screen");
                continue;
            }
            Frame();
            break;
        case "wait":
            for (int i = 0; i < Math.Round(float.Parse(rest) / Host.frame) && !Host.HasQuit; i++) Host.Step();
            break;
        default:
            Console.WriteLine($"unknown command: {line}");
            continue;
    }
    Show();
}

float Axis(string negative, string positive) => (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);

// One frame, and one more where a level loaded, so that the new level is on screen.
void Frame()
{
    if (Host.Step()) Host.Step();
}

void Show()
{
    Console.WriteLine($"== time {Time.time:0.00}, level {Application.loadedLevel}{(Host.HasQuit ? ", the game has quit" : "")}");
    foreach (var control in Host.Controls) Console.WriteLine($"  {control.kind}: {control.text}");
    foreach (var g in Host.Scene) Console.WriteLine($"  {g.name} {g.transform.position}");
    foreach (var g in Host.Scene)
        if (g.GetComponent<AudioSource>() is { isPlaying: true } sound)
            Console.WriteLine($"  playing {sound.clip.name}{(sound.loop ? ", looped" : "")}");
}
