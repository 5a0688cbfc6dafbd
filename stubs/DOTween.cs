// A small working replacement of DOTween: the tweens that src/ calls, as components that end with the scene.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public enum Ease { OutQuad, OutBack }

public enum RotateMode { Fast, FastBeyond360 }

/// <summary>
/// Unlike DOTween, where tweens are not components, each tween here is a component on the target's
/// object: Engine.Run updates it like any behaviour, and it is taken out of the scene when it
/// completes.
/// </summary>
public class Tweener : MonoBehaviour
{
    internal Action<float> apply;
    internal float start = Time.timeSinceLevelLoad, duration;
    private Ease ease;

    public Tweener SetEase(Ease ease)
    {
        this.ease = ease;
        return this;
    }

    private void Update()
    {
        float t = Math.Min((Time.timeSinceLevelLoad - start) / duration, 1), s = t - 1;
        apply(ease == Ease.OutBack ? 1 + 2.70158f * s * s * s + 1.70158f * s * s : 1 - s * s);
        if (t == 1)
        {
            Engine.scene.Remove(this);
        }
    }
}

public static class ShortcutExtensions
{
    public static Tweener DOLocalMoveZ(this Transform target, float z, float duration)
    {
        float from = target.localPosition.z;
        return To(target, duration, e => target.localPosition.z = Lerp(from, z, e));
    }

    public static Tweener DOLocalRotate(this Transform target, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
    {
        var from = target.localEulerAngles;
        if (mode == RotateMode.Fast)
        {
            from = new(Near(from.x, end.x), Near(from.y, end.y), Near(from.z, end.z));
        }
        return To(target, duration, e => target.localEulerAngles = new(Lerp(from.x, end.x, e), Lerp(from.y, end.y, e), Lerp(from.z, end.z, e)));
    }

    public static Tweener DOColor(this Text target, Color end, float duration)
    {
        var from = target.color;
        return To(target, duration, e => target.color = Lerp(from, end, e));
    }

    public static Tweener DOColor(this Camera target, Color end, float duration)
    {
        var from = target.backgroundColor;
        return To(target, duration, e => target.backgroundColor = Lerp(from, end, e));
    }

    private static Tweener To(Component target, float duration, Action<float> apply)
    {
        var tween = target.gameObject.AddComponent<Tweener>();
        tween.duration = duration;
        tween.apply = apply;
        return tween;
    }

    private static Color Lerp(Color from, Color end, float e) => new(Lerp(from.r, end.r, e), Lerp(from.g, end.g, e), Lerp(from.b, end.b, e), Lerp(from.a, end.a, e));

    private static float Lerp(float from, float end, float e) => from * (1 - e) + end * e;

    // Without FastBeyond360 a turn starts from the same angle as from, within half a turn of end.
    private static float Near(float from, float end) => end - ((end - from) % 360 + 540) % 360 + 180;
}
