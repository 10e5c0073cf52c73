using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutine tweens: each eases a transform from its current value to the target over the duration
/// and then sets the target exactly.
/// </summary>
public static class Auto
{
    public static IEnumerator ScaleTo(Transform transform, Vector3 target, float duration, Easer ease)
    {
        var start = transform.localScale;
        return Over(duration, ease, t => transform.localScale = start + (target - start) * t, () => transform.localScale = target);
    }

    public static IEnumerator RotateTo(Transform transform, Quaternion target, float duration, EaseType ease)
    {
        var start = transform.rotation;
        return Over(duration, Ease.FromType(ease), t => transform.rotation = Quaternion.Slerp(start, target, t), () => transform.rotation = target);
    }

    private static IEnumerator Over(float duration, Easer ease, Action<float> step, Action end)
    {
        var elapsed = 0.0f;
        while (elapsed < duration)
        {
            elapsed = Mathf.MoveTowards(elapsed, duration, Time.deltaTime);
            step(ease(elapsed / duration));
            yield return 0;
        }
        end();
    }
}
