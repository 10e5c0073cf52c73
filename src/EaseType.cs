/// <summary>
/// Maps progress t, normally 0 to 1, to eased progress. Ease holds one for each EaseType.
/// </summary>
public delegate float Easer(float t);

/// <summary>
/// The easings that Ease.FromType turns into an Easer.
/// </summary>
public enum EaseType
{
    Linear,
    QuadIn,
    QuadOut,
    QuadInOut,
    CubeIn,
    CubeOut,
    CubeInOut,
    QuartIn,
    QuartOut,
    QuartInOut,
    QuinIn,
    QuinOut,
    QuinInOut,
    BackIn,
    BackOut,
    BackInOut,
    ExpoIn,
    ExpoOut,
    ExpoInOut,
    SineIn,
    SineOut,
    SineInOut,
    ElasticIn,
    ElasticOut,
    ElasticInOut,
    CircIn,
    CircOut,
    CircInOut,
    BounceIn,
    BounceOut,
    BounceInOut
}
