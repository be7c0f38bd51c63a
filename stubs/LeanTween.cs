// Stand-in for the LeanTween tweening library: scale tweens that run on the engine stand-in's frames.
using System;
using UnityEngine;

public class LTDescr
{
    internal GameObject gameObject;
    internal Vector3 from, to;
    internal float time;
    float elapsed;
    int legs = 1;

    // To the target and back, that many times, then the tween ends.
    public LTDescr setLoopPingPong(int loops)
    {
        legs = 2 * loops;
        return this;
    }

    // Moves the tween on by deltaTime; true once it has ended.
    internal bool Step(float deltaTime)
    {
        elapsed += deltaTime;
        float progress = Math.Min(elapsed / time, legs);
        int leg = Math.Min((int)progress, legs - 1);
        float t = leg % 2 == 0 ? progress - leg : 1 - (progress - leg);
        gameObject.transform.localScale = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        return progress >= legs;
    }
}

public static class LeanTween
{
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr { gameObject = gameObject, from = gameObject.transform.localScale, to = to, time = time };
        EngineLoop.Tweens.Add(tween);
        return tween;
    }

    public static bool isTweening(GameObject gameObject) { return EngineLoop.Tweens.Exists(tween => tween.gameObject == gameObject); }
}
