// Plays the part of Unity's scenes and buttons: builds the scenes from src/ and reads the buttons from input.
using UnityEngine;
using UnityEngine.UI;

var intro = Program.Intro();
var camera = Camera.main;
// By eleven seconds the intro has loaded the home1 scene, which in the stub empties the scene and
// resets the level clock, so the game below starts on a fresh scene.
for (int second = 1; second <= 11; second++)
{
    Engine.Run(1);
    Console.WriteLine($"{second}s: {intro.mamut.localPosition} turned {intro.mamut.localEulerAngles}, caption {intro.text.color}, background {camera.backgroundColor}");
}

// The first argument is the player count; args[0] or int.Parse throws if it is missing or not an
// integer.
var (image, offset, controller) = Program.Game(int.Parse(args[0]));
// One button per line, until ReadLine gives null at the end of input.
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ');
    switch (words[0])
    {
        case "record": controller.Record(); break;
        case "stop": controller.StopRecording(); break;
        case "next": Console.WriteLine("another player follows: " + controller.NextTurn()); break;
        case "listen": controller.Listen(); break;
        case "restart": controller.RestartGame(); break;
        // The last word is the length, so "wait 2.5" runs 1, 1 and 0.5 seconds and prints after
        // each; a length that doesn't parse falls through to the help line.
        case "wait" when float.TryParse(words.Last(), out var seconds):
            for (; seconds > 0; seconds--)
            {
                Engine.Run(Math.Min(seconds, 1));
                Console.WriteLine($"{Time.timeSinceLevelLoad}s: {image.sprite.name}, background at {offset.anchoredPosition}");
            }
            break;
        default: Console.WriteLine("buttons: record, stop, next, listen, restart, wait SECONDS"); break;
    }
}

public partial class Program
{
    public static CMamut Intro()
    {
        new GameObject("camera").AddComponent<Camera>();
        var intro = new GameObject("intro").AddComponent<CMamut>();
        // The fields are set before any frame runs, so they are in place before the first frame
        // calls any of CMamut's methods.
        intro.mamut = new GameObject("mamut").AddComponent<Transform>();
        intro.text = new GameObject("caption").AddComponent<Text>();
        return intro;
    }

    // As in Unity, a frame runs before any button.
    public static (Image, RectTransform, Controller) Game(int playerCount)
    {
        var frames = new GameObject("frames");
        var image = frames.AddComponent<Image>();
        var animation = frames.AddComponent<AnimateFrames>();
        animation.sprites = Enumerable.Range(0, 4).Select(i => new Sprite("sprite " + i)).ToArray();
        animation.fps = 12;
        var background = new GameObject("background");
        background.AddComponent<Image>().sprite = new Sprite("tile", new Texture2D(256, 128));
        var offset = background.AddComponent<RectTransform>();
        background.AddComponent<Tiling>().speed = new Vector2(100, 50);
        var controller = new GameObject("controller").AddComponent<Controller>();
        controller.playerCount = playerCount;
        controller.pinkNoiseSource = new GameObject("noise").AddComponent<AudioSource>();
        controller.pinkNoiseSource.clip = new AudioClip("pink noise");
        // One deltaTime runs exactly one frame, which calls each new behaviour's Start and then
        // its Update.
        Engine.Run(Time.deltaTime);
        return (image, offset, controller);
    }
}
