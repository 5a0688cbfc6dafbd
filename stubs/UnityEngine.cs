// Stand-in for the Unity engine: what src/ and the example call, with a microphone and speakers that print.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 up = new(0, 1, 0);

    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color clear = new(0, 0, 0, 0), black = new(0, 0, 0, 1), white = new(1, 1, 1, 1);
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);

    public static float Max(float a, float b) => Math.Max(a, b);
}

public static class Time
{
    /// <summary>
    /// Every frame lasts 1/64 s, unlike Unity, where deltaTime varies from frame to frame.
    /// </summary>
    public const float deltaTime = 1f / 64;
    public static float timeSinceLevelLoad;
}

public static class AudioSettings
{
    public static double dspTime;
}

// Not in Unity: runs the scene's frames for the example and the tests.
public static class Engine
{
    internal static List<Component> scene = new();

    public static void Run(float seconds)
    {
        for (float run = 0; run < seconds; run += Time.deltaTime)
        {
            Time.timeSinceLevelLoad += Time.deltaTime;
            AudioSettings.dspTime += Time.deltaTime;
            foreach (var behaviour in scene.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
        }
    }
}

public class GameObject(string name)
{
    public string name = name;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        Engine.scene.Add(component);
        return component;
    }

    public T GetComponent<T>() => Engine.scene.Where(component => component.gameObject == this).OfType<T>().FirstOrDefault();
}

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);

    public void StartCoroutine(IEnumerator routine)
    {
        var coroutine = gameObject.AddComponent<Coroutine>();
        coroutine.routine = routine;
        coroutine.Resume();
    }

    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(this, null);
}

// Goes on after Update once its wait has passed.
public class Coroutine : MonoBehaviour
{
    internal IEnumerator routine;
    private float until;

    /// <summary>
    /// Only WaitForSeconds can be yielded here, and any other yielded value throws; Unity, for
    /// instance, waits one frame on null.
    /// </summary>
    internal void Resume() => until = routine.MoveNext() ? Time.timeSinceLevelLoad + ((WaitForSeconds)routine.Current).seconds : float.PositiveInfinity;

    private void Update()
    {
        if (Time.timeSinceLevelLoad >= until)
        {
            Resume();
        }
    }
}

public record WaitForSeconds(float seconds);

public class Transform : Component
{
    public Vector3 localPosition, localEulerAngles;
}

public class RectTransform : Transform
{
    public Vector2 anchoredPosition;
}

public class Camera : Component
{
    public Color backgroundColor;
    /// <summary>
    /// Gives the first camera in the scene, unlike Unity, which looks for an enabled camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Engine.scene.OfType<Camera>().FirstOrDefault();
}

public record Texture2D(int width, int height);

public record Sprite(string name, Texture2D texture = null);

public class Material { }

public class Renderer : Component { }

public record AudioClip(string name);

// The stand-in of the one microphone: it records a silent clip for the length asked.
public static class Microphone
{
    private static double recordingUntil;

    public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
    {
        recordingUntil = AudioSettings.dspTime + lengthSec;
        return new AudioClip($"{deviceName} from {AudioSettings.dspTime}");
    }

    public static bool IsRecording(string deviceName) => AudioSettings.dspTime < recordingUntil;

    public static void End(string deviceName) => recordingUntil = 0;
}

// The speaker's stand-in: prints what it plays, and when it stops.
public class AudioSource : MonoBehaviour
{
    public AudioClip clip;
    public float volume = 1, pitch = 1;
    private double endTime = double.NaN;

    public void Play() => print($"{gameObject.name} plays {clip.name}: volume {volume}, pitch {pitch}");

    public void SetScheduledEndTime(double time) => endTime = time;

    private void Update()
    {
        if (AudioSettings.dspTime >= endTime)
        {
            endTime = double.NaN;
            print($"{gameObject.name} stops {clip.name} at {AudioSettings.dspTime}");
        }
    }
}
