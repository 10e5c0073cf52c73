/*
 * Base for mini-games, holding a play state that subclasses set and GetState reports.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour 
{
    public enum STATE
    {
        PLAYING,
        WON,
        LOST,
        INTERRUPTED
    }

    protected STATE _minigameState;

    public virtual STATE GetState()
    {
        return _minigameState;
    }
}
