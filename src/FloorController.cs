/*
 * Records a floor's rooms in order by following the chain in which each next room is the previous
 * one's child named Room, and serves them by index.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

public class FloorController : MonoBehaviour
{
    public int Player;
    private List<GameObject> _rooms = new List<GameObject>();
    public int CurrentRoomIndex;
    
    // Use this for initialization
    private void Start () {
	    var currentRoom = default(Transform);
	    var parent = gameObject;
        // Starts at this object and stops at the first level with no Room child, so the first
        // entry is the outermost room.
        while ((currentRoom = parent.transform.FindChild("Room")) != null)
        {
            var newRoom = currentRoom.gameObject;
            _rooms.Add(newRoom);
            parent = newRoom;
        }
    }

    public int GetNumberOfRooms()
    {
        return _rooms.Count;
    }

    public GameObject GetCurrentRoom()
    {
        return GetRoom(CurrentRoomIndex);
    }

    /// <summary>
    /// Has no bounds check beyond the list's own, which throws for any index outside 0 to count -
    /// 1.
    /// </summary>
    public GameObject GetRoom(int roomIndex)
    {
        return _rooms[roomIndex];
    }

    public IList<GameObject> GetAllRooms()
    {
        return _rooms;
    }

    // Update is called once per frame
    private void Update () {
	
	}
}
