using UnityEngine;

/// <summary>
/// Only stores a player count; Start and Update do nothing.
/// </summary>
public class PlayerNumHolder : MonoBehaviour 
{
	public int NumPlayers;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
