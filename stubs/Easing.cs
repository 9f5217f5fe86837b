// Part of the small working replacements of the tween libraries (HOTween, iTween): the ease
// curves both of them use, from elapsed fraction to progress.
using System;

static class Easing
{
    internal static float Linear(float t) => t;
    internal static float OutQuad(float t) => -t * (t - 2);
    internal static float OutExpo(float t) => t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
    internal static float OutBounce(float t)
    {
        const float k = 7.5625f, d = 2.75f;
        if (t < 1 / d) return k * t * t;
        if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
        t -= 2.625f / d;
        return k * t * t + 0.984375f;
    }
}
