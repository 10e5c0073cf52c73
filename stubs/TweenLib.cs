// Stand-in for the outside TweenLib library, which can't be had here.
namespace TweenLib
{
    /// <summary>Stand-in for the outside TweenLib library: the linear tween.</summary>
    public static class Tween
    {
        /// <summary>From b by c over the duration d, at time t.</summary>
        public static double Linear(double t, double b, double c, double d) { return b + c * t / d; }
    }
}
