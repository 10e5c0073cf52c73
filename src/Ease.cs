/*
 * Easing curves that map progress t, usually 0 to 1, to an eased value, each stored as a static
 * Easer, with FromType to look one up by EaseType. Each Out form mirrors its In form as 1 - In(1 -
 * t). Each InOut form runs In on the first half and Out on the second, each squeezed into half the
 * output range.
 */
using UnityEngine;

public static class Ease
{
    public static readonly Easer Linear = (t) => t;

    public static readonly Easer QuadIn = (t) => t * t;
    /// <summary>
    /// At t = 0.25, QuadIn(0.75) = 0.5625, so the result is 0.4375.
    /// </summary>
    public static readonly Easer QuadOut = (t) => 1-QuadIn(1-t);
    /// <summary>
    /// At t = 0.25, QuadIn(0.5)/2 = 0.125; at t = 0.75, QuadOut(0.5)/2 + 0.5 = 0.375 + 0.5 = 0.875;
    /// both halves give 0.5 at t = 0.5.
    /// </summary>
    public static readonly Easer QuadInOut = (t) => (t <= 0.5f) ? QuadIn(t * 2) / 2 : QuadOut(t*2 - 1) / 2 + 0.5f;

    public static readonly Easer CubeIn = (t) => t * t * t;
    public static readonly Easer CubeOut = (t) => 1-CubeIn(1-t);
    public static readonly Easer CubeInOut = (t) => (t <= 0.5f) ? CubeIn(t * 2) / 2 : CubeOut(t*2 - 1) / 2 + 0.5f;

    public static readonly Easer QuartIn = (t) => t * t * t * t;
    public static readonly Easer QuartOut = (t) => 1-QuartIn(1-t);
    public static readonly Easer QuartInOut = (t) => (t <= 0.5f) ? QuartIn(t * 2) / 2 : QuartOut(t*2 - 1) / 2 + 0.5f;

    public static readonly Easer QuinIn = (t) => t * t * t * t * t;
    public static readonly Easer QuinOut = (t) => 1-QuinIn(1-t);
    public static readonly Easer QuinInOut = (t) => (t <= 0.5f) ? QuinIn(t * 2) / 2 : QuinOut(t*2 - 1) / 2 + 0.5f;

    /// <summary>
    /// 2.70158 is 1.70158 + 1, so BackIn(1) = 1; for t below about 0.63 the value is negative,
    /// pulling back before moving forward.
    /// </summary>
    public static readonly Easer BackIn = (t) => t * t * (2.70158f * t - 1.70158f);
    public static readonly Easer BackOut = (t) => 1-BackIn(1-t);
    public static readonly Easer BackInOut = (t) => (t <= 0.5f) ? BackIn(t * 2) / 2 : BackOut(t*2 - 1) / 2 + 0.5f;

    /// <summary>
    /// ExpoIn(0) is 2^-10, about 0.001, not exactly 0; ExpoIn(1) = 1.
    /// </summary>
    public static readonly Easer ExpoIn = (t) => Mathf.Pow(2.0f, 10.0f * (t - 1.0f));
    public static readonly Easer ExpoOut = (t) => 1-ExpoIn(1-t);
    /// <summary>
    /// With t &lt; 0.5, t = 0.5 takes the Out branch: ExpoOut(0) = 1 - ExpoIn(1) = 0, giving 0.5.
    /// </summary>
    public static readonly Easer ExpoInOut = (t) => (t < 0.5f) ? ExpoIn(t * 2) / 2 : ExpoOut(t*2 - 1) / 2 + 0.5f;

    public static readonly Easer SineIn = (t) => -Mathf.Cos( (Mathf.PI/2)*t ) + 1;
    public static readonly Easer SineOut = (t) => Mathf.Sin( (Mathf.PI/2)*t );
    public static readonly Easer SineInOut = (t) => -Mathf.Cos(Mathf.PI * t)/2 + 0.5f;
    

    /// <summary>
    /// ElasticOut is declared below, but the lambda reads that field only when called, after all
    /// static fields are set.
    /// </summary>
    public static readonly Easer ElasticIn = (t) => 1-ElasticOut(1-t);
    /// <summary>
    /// The 2^(-10t) factor damps a sine of period 0.3; at t = 0 the sine is sin(-PI/2) = -1, giving
    /// 0, and at t = 1 the result is about 1.0005, not exactly 1.
    /// </summary>
    public static readonly Easer ElasticOut = (t) => Mathf.Pow(2, -10 * t) * Mathf.Sin((t - 0.075f) * (Mathf.PI*2) / 0.3f) + 1;
    public static readonly Easer ElasticInOut = (t) => (t <= 0.5f) ? ElasticIn(t * 2) / 2 : ElasticOut(t*2 - 1) / 2 + 0.5f;

    public static readonly Easer CircOut = (t) => Mathf.Sqrt(1 - (t - 1) * (t - 1));
    /// <summary>
    /// For t outside -1 to 1, Sqrt gets a negative argument and returns NaN; CircOut does the same
    /// for t outside 0 to 2.
    /// </summary>
    public static readonly Easer CircIn = (t) => -1 * (Mathf.Sqrt(1 - t * t) - 1);
    public static readonly Easer CircInOut = (t) => (t <= 0.5f) ? CircIn(t * 2) / 2 : CircOut(t*2 - 1) / 2 + 0.5f;

    /// <summary>
    /// Four parabolas with coefficient 7.5625 = (11/4)^2, so the first reaches 1 at t = 4/11; the
    /// later ones are centred at 6/11, 9/11 and 21/22 and lifted by 0.75, 0.9375 and 0.984375. At t
    /// = 0.5: (0.5 - 6/11)^2 * 7.5625 = 0.015625, plus 0.75 gives 0.765625.
    /// </summary>
    public static readonly Easer BounceOut = (t) =>
    {
        if (t < 4/11.0f)
        {
            return 7.5625f * t * t;
        }
        else if (t < 8/11.0f)
        {
            t -= 6/11.0f;
            return 7.5625f * t * t + 0.75f;
        }
        else if (t < 10/11.0f)
        {
            t -= 9/11.0f;
            return 7.5625f * t * t + 0.9375f;
        }
        else
        {
            t -= 21/22.0f;
            return 7.5625f * t * t + 0.984375f;
        }
    };
    public static readonly Easer BounceIn = (t) => 1-BounceOut(1-t);
    public static readonly Easer BounceInOut = (t) => (t <= 0.5f) ? BounceIn(t * 2) / 2 : BounceOut(t*2 - 1) / 2 + 0.5f;



    /// <summary>
    /// Any EaseType value not listed falls back to Linear.
    /// </summary>
    public static Easer FromType(EaseType type)
    {
        switch (type)
        {
            case EaseType.Linear: return Linear;
            case EaseType.QuadIn: return QuadIn;
            case EaseType.QuadOut: return QuadOut;
            case EaseType.QuadInOut: return QuadInOut;
            case EaseType.CubeIn: return CubeIn;
            case EaseType.CubeOut: return CubeOut;
            case EaseType.CubeInOut: return CubeInOut;
            case EaseType.BackIn: return BackIn;
            case EaseType.BackOut: return BackOut;
            case EaseType.BackInOut: return BackInOut;
            case EaseType.ExpoIn: return ExpoIn;
            case EaseType.ExpoOut: return ExpoOut;
            case EaseType.ExpoInOut: return ExpoInOut;
            case EaseType.SineIn: return SineIn;
            case EaseType.SineOut: return SineOut;
            case EaseType.SineInOut: return SineInOut;
            case EaseType.ElasticIn: return ElasticIn;
            case EaseType.ElasticOut: return ElasticOut;
            case EaseType.ElasticInOut: return ElasticInOut;
            case EaseType.BounceOut: return BounceOut;
            case EaseType.BounceIn: return BounceIn;
            case EaseType.BounceInOut: return BounceInOut;
            case EaseType.CircOut: return CircOut;
            case EaseType.CircIn: return CircIn;
            case EaseType.CircInOut: return CircInOut;
            case EaseType.QuartIn: return QuartIn;
            case EaseType.QuartOut: return QuartOut;
            case EaseType.QuartInOut: return QuartInOut;
            case EaseType.QuinIn: return QuinIn;
            case EaseType.QuinOut: return QuinOut;
            case EaseType.QuinInOut: return QuinInOut;
            default: return Linear;
        }
    }
}
