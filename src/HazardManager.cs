/*
 * Keeps a count of how many hazards may still be switched on, kept apart from the scene objects
 * themselves, and finds hazard objects by walking each player's FloorController rooms. Callers
 * keep the two in step: Character_handler takes from the pool when it switches hazards on and
 * returns to it when it switches them off. The count stays between 0 and the quota.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HazardManager
{
    /// <summary>
    /// poolMax is the quota, and poolLevel is how many remain ready.
    /// </summary>
    private int poolMax;
    private int poolLevel;

    public HazardManager(int Quota)
    {
        poolMax = Quota;
        poolLevel = poolMax;
    }

    public int TotalHazards() //Returns number of hazards created
    {
        return poolMax;
    }

    public int TotalReadyHazards() //Returns number of unused hazards
    {
        return poolLevel;
    }

    public int TotalActiveHazards() //reTurns number of active hazards
    {
        return poolMax - poolLevel;
    }

    
    /// <summary>
    /// Clamps at the quota: with a quota of 10 and 8 ready, returning 5 gives 10, not 13.
    /// </summary>
    public void ReturnHazardToPool(int num) //Add this many hazards back to the pool
    {
        poolLevel += num;
        if (poolLevel > poolMax) //Shouldn't happen
        {
            poolLevel = poolMax;
        }
        Debug.Log("Pool Level: " + poolLevel);
    }

    /// <summary>
    /// Clamps at 0: taking 3 when 2 are ready leaves 0.
    /// </summary>
    public void TakeHazardsFromPool(int num) //Take n hazards from pool
    {
        poolLevel -= num;
        if(poolLevel<0) //shouldn't happen
        {
            poolLevel = 0;
        }
        Debug.Log("Pool Level: " + poolLevel);
    }


    /// <summary>
    /// Builds a fresh list on each call from FloorP1 to FloorP{NumPlayers}, three entries per room
    /// in Breach, Wires, Fire order. Every floor and every child must exist, or a lookup throws.
    /// </summary>
    public List<GameObject> GetAllHazards()
    {
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();
        List<GameObject> FloorControllers = new List<GameObject>();
        for (var i = 0; i < settings.NumPlayers; i++)
        {
            FloorControllers.Add(GameObject.Find(string.Format("FloorP{0}", i+1)));
        }

        List<GameObject> Hazards = new List<GameObject>();
        foreach (var fc in FloorControllers)
        {
            var script = fc.GetComponent<FloorController>();
            foreach (var room in script.GetAllRooms())
            {
                Hazards.Add(room.transform.FindChild("Breach").gameObject);

                Hazards.Add(room.transform.FindChild("Wires").gameObject);
                Hazards.Add(room.transform.FindChild("Fire").gameObject);

            }
        }

        return Hazards;
    }

    public List<GameObject> GetAllActiveHazards()
    {
        return GetAllHazards().Where(g => g.activeInHierarchy).ToList();
    }

    public List<GameObject> GetAllHazardsByPlayerNumber(int playernum)
    {
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();
        // Player numbers above NumPlayers give null instead of a list.
        if (playernum > settings.NumPlayers)
        {
            return null;
        }

        GameObject FloorControllerObject = GameObject.Find(string.Format("FloorP{0}", playernum));

        var script = FloorControllerObject.GetComponent<FloorController>();

        List<GameObject> Hazards = new List<GameObject>();
        foreach (var room in script.GetAllRooms())
        {
            Hazards.Add(room.transform.FindChild("Breach").gameObject);

            Hazards.Add(room.transform.FindChild("Wires").gameObject);
            Hazards.Add(room.transform.FindChild("Fire").gameObject);
        }

        return Hazards;
    }

    public List<GameObject> GetAllActiveHazardsByPlayerNumber(int playernum)
    {
        // Filters by activeInHierarchy, so a hazard under an inactive room counts as inactive.
        return GetAllHazardsByPlayerNumber(playernum).Where(g => g.activeInHierarchy).ToList();
    }
}
