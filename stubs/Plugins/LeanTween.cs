// Small working replacement for LeanTween (LeanTween, LTSpline, LTDescr, LeanTweenType): LTSpline is a
// smooth Catmull-Rom curve through all its points; LeanTween.move carries an object along it over
// the given seconds, frame by frame, with the ease, orientation to the path and repeat that are set.
// As in LeanTween, a hidden "~LeanTween" object in the scene runs the tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad }

public class LTSpline
{
    readonly Vector3[] pts;

    public LTSpline(Vector3[] pts) { this.pts = pts; }

    /// <summary>The point at ratio 0..1 of the way; ratio k/(n-1) is the k-th given point.</summary>
    public Vector3 point(float ratio)
    {
        int last = pts.Length - 1;
        float t = Mathf.Clamp01(ratio) * last;
        int i = Math.Min((int)t, last - 1);
        float u = t - i;
        Vector3 p0 = pts[Math.Max(i - 1, 0)], p1 = pts[i], p2 = pts[i + 1], p3 = pts[Math.Min(i + 2, last)];
        return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u)
            + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
    }

    public void gizmoDraw()
    {
        Vector3 previous = point(0f);
        for (int i = 1; i <= 50; i++)
        {
            Vector3 next = point(i / 50f);
            Gizmos.DrawLine(previous, next);
            previous = next;
        }
    }
}

public class LTDescr
{
    internal GameObject target;
    internal LTSpline path;
    internal float duration, passed;
    bool orientToPath;
    int repeat;
    LeanTweenType ease;

    public LTDescr setOrientToPath(bool doesOrient) { orientToPath = doesOrient; return this; }
    /// <summary>How many runs in all; -1 runs for ever.</summary>
    public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }
    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }

    /// <summary>Moves the object on by one frame; false once the tween has ended.</summary>
    internal bool Advance(float deltaTime)
    {
        passed += deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(passed / duration) : 1f;
        float eased = ease == LeanTweenType.easeOutQuad ? 1f - (1f - t) * (1f - t) : t;
        Vector3 at = path.point(eased);
        Vector3 ahead = path.point(eased + 0.001f) - at;
        target.transform.position = at;
        if (orientToPath && ahead.sqrMagnitude > 1e-10f)
            target.transform.rotation = Quaternion.LookRotation(ahead);
        if (t < 1f)
            return true;
        if (repeat > 1 || repeat < 0)
        {
            repeat = repeat > 0 ? repeat - 1 : repeat;
            passed = 0f;
            return true;
        }
        return false;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    public static LTDescr move(GameObject gameObject, LTSpline to, float time)
    {
        if (!runner)
        {
            tweens.Clear();
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { target = gameObject, path = to, duration = time };
        tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        tweens.RemoveAll(t => !t.target || !t.Advance(Time.deltaTime));
    }
}
