using UnityEngine;

/// <summary>
/// The game's settings, on the object "Settings". At start it hands the player count to the
/// "GameHandler" and starts the turn cycle.
/// </summary>
public class Settings : MonoBehaviour
{
    public int NumPlayers;
    public int HazardQuota;
    public int SideEffectsLimit;
    public int NyetLimit;

    private HazardManager hazardManager;

    void Start()
    {
        Game_Handler handler = GameObject.Find("GameHandler").GetComponent<Game_Handler>();
        handler.max = NumPlayers;
        handler.Init();
    }

    /// <summary>
    /// The game's one HazardManager, made on first use with HazardQuota hazards in its pool.
    /// </summary>
    public HazardManager GetHazardManager()
    {
        if (hazardManager == null)
        {
            hazardManager = new HazardManager(HazardQuota);
        }
        return hazardManager;
    }

    public int GetSideEffectsLimit()
    {
        return SideEffectsLimit;
    }

    public int GetNyetLimit()
    {
        return NyetLimit;
    }
}
