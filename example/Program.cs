// Plays the engine's part: builds the scenes, turns typed commands into input and steps frames.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Each stepped frame lasts 0.02 s, so a duration in seconds becomes round(seconds / 0.02) frames;
// for example, "wait 1.5" steps 75 frames.
const float FrameTime = 0.02f;
const string Usage = "commands: key 1|2|3, click, press Start|Exit, turn DEGREES, move X Z SECONDS, wait SECONDS, look";

// Scenes must be registered before Load looks one up by name, and the single frame runs Start on
// the menu's objects before Show reads their texts.
Scenes.Register();
Engine.Load("Menu");
Frames(1);
Show();
string Line;
// The loop ends when Application.Quit sets QuitRequested or when standard input runs out and
// ReadLine returns null.
while (!Engine.QuitRequested && (Line = Console.ReadLine()) != null)
{
    string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Every word after the command must parse as a number, or the numeric commands fall through to
    // the usage line.
    bool Numeric = Words.Skip(1).All(w => float.TryParse(w, CultureInfo.InvariantCulture, out _));
    float Number(int i) => float.Parse(Words[i], CultureInfo.InvariantCulture);
    switch (Words.FirstOrDefault())
    {
        case "key" when Words.Length == 2 && Words[1] is "1" or "2" or "3":
            // The digit picks the key by offset from Alpha1, so "3" gives Alpha1 + 2, which is
            // Alpha3.
            Frames(1, () => Engine.PressKey(KeyCode.Alpha1 + (Words[1][0] - '1')));
            break;
        case "click" when Words.Length == 1:
            Frames(1, Engine.PressMouse);
            break;
        // MenuButton gives null when no live object of that name holds a Button, so "press Start"
        // outside the menu prints the usage line.
        case "press" when Words.Length == 2 && MenuButton(Words[1]) is Button Pressed:
            // The click takes a frame, and a scene it loads starts on the next.
            Pressed.onClick.Invoke();
            Frames(1);
            break;
        case "turn" when Words.Length == 2 && Numeric:
            // PlayerView turns by Mouse X times 100 degrees a second.
            Frames(1, () => Engine.SetAxis("Mouse X", Number(1) / (100 * FrameTime)));
            break;
        case "move" when Words.Length == 4 && Numeric:
            // The axes are set again before every frame because Step clears all input at the end
            // of each frame.
            Frames((int)MathF.Round(Number(3) / FrameTime), () =>
            {
                Engine.SetAxis("Horizontal", Number(1));
                Engine.SetAxis("Vertical", Number(2));
            });
            break;
        case "wait" when Words.Length == 2 && Numeric:
            Frames((int)MathF.Round(Number(1) / FrameTime));
            break;
        case "look" when Words.Length == 1:
            Look();
            // Look, like the default case, skips the closing frame and Show, so game time does not
            // advance.
            continue;
        default:
            Console.WriteLine(Usage);
            continue;
    }
    // The input-free frame lets the objects of a scene loaded during the command run Start before
    // Show prints them.
    Frames(1);
    Show();
}

// The input is applied before each Step because Step wipes axes, keys and mouse afterwards; a
// count of 0 or less steps nothing.
void Frames(int count, Action input = null)
{
    for (int i = 0; i < count; i++)
    {
        input?.Invoke();
        Engine.Step(FrameTime);
    }
}

Button MenuButton(string name) =>
    Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);

// The scene name comes first, then each text component's text in object order, joined by " | ".
void Show() => Console.WriteLine(string.Join(" | ", Engine.Objects.Select(o => o.GetComponent<TextMeshProUGUI>())
    .Where(t => t != null).Select(t => t.text).Prepend(Engine.SceneName)));

// Instead of a picture: the five nearest people or faces, and the turn that faces each.
void Look()
{
    var People = Engine.Objects.Where(o => o.GetComponent<Target>() != null).ToList();
    var Faces = Engine.Objects.Where(o => o.GetComponent<Happy>() != null || o.GetComponent<Angry>() != null).ToList();
    Console.WriteLine($"{People.Count} people, {Faces.Count} faces");
    foreach (GameObject Seen in People.Concat(Faces).OrderBy(o => (o.transform.position - Camera.main.transform.position).magnitude).Take(5))
    {
        Vector3 Eye = Camera.main.transform.forward, To = Seen.transform.position - Camera.main.transform.position;
        // Headings are measured with Atan2(x, z), so they grow from +z toward +x as the engine's
        // turns do: facing (0,0,1) with a target at (1,0,0) gives 90 − 0 = 90.
        float Turn = (MathF.Atan2(To.x, To.z) - MathF.Atan2(Eye.x, Eye.z)) * 180 / MathF.PI;
        // Adding 540 and taking the remainder brings the turn into −180 to 180: 270 gives 810 %
        // 360 − 180 = −90.
        Console.WriteLine($"{Seen.name} at {Seen.transform.position}, {To.magnitude:F1} away, turn {(Turn + 540) % 360 - 180:F1}");
    }
}
