/*
 * Holds the shared turn state, which is whose turn it is, ship health and the turn countdown, and
 * hands control between up to four players. Init finds the players and disables each one's
 * Character_handler. Update then treats a disabled handler as a turn not yet begun: when
 * turnNumber reaches that player it enables the handler and calls FreeMoveToNextRoomCheck once,
 * and it disables every other player each frame. Character_handler.EndTurn increments turnNumber,
 * Update wraps it past max back to 1, and OnGUI shows health and the countdown.
 */
using UnityEngine;

public class Game_Handler : MonoBehaviour {


    /// <summary>
    /// 1-based index of the current player, written by Character_handler.EndTurn.
    /// </summary>
    public int turnNumber;
    /// <summary>
    /// Number of players: Init fills player slots only up to this, and turnNumber wraps after it.
    /// </summary>
    public int max;
    public int shipHealth;
    public int shipMaxHealth;
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    public bool started;
    public bool inMiniGame;
    /// <summary>
    /// Counted down from timeOut by Character_handler.TurnTimer; EndTurn sets it to 100 between
    /// turns.
    /// </summary>
    public float turnTimer;
    public float timeOut;



	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Fills the slots from Player1 up to max and disables each one's handler, so Update can start
    /// that player's turn by enabling it. Each name must exist in the scene, or the GetComponent
    /// call throws.
    /// </summary>
    public void Init()
    {
        shipMaxHealth = 180;
        shipHealth = shipMaxHealth;
        turnNumber = 1;
        if (max >= 1)
        {
            player1 = GameObject.Find("Player1");
            player1.GetComponent<Character_handler>().enabled = false;
        }
        if (max >= 2)
        {
            player2 = GameObject.Find("Player2");
            player2.GetComponent<Character_handler>().enabled = false;
        }
        if (max >= 3)
        {
            player3 = GameObject.Find("Player3");
            player3.GetComponent<Character_handler>().enabled = false;
        }
        if (max >= 4)
        {
            player4 = GameObject.Find("Player4");
            player4.GetComponent<Character_handler>().enabled = false;
        }
        turnTimer = 100f;

    }
	
	// Update is called once per frame
	void Update () {
	    
        // With max 3, EndTurn raising the value to 4 brings it back to 1 here before any player is
        // checked.
        if(turnNumber > max)
        {
            turnNumber = 1;
        }
        if(player1 != null)
        {
            if (turnNumber == 1)
            {
                GameObject.Find("CameraController").GetComponent<CameraController>().trackee = player1;
                // The enabled flag latches a started turn, so FreeMoveToNextRoomCheck runs once,
                // on the first frame of this player's turn.
                if (!player1.GetComponent<Character_handler>().enabled)
                {
                    player1.GetComponent<Character_handler>().enabled = true;
                    player1.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
                    
                }
            }
            else
            {
                // Off-turn players are disabled every frame, so their Update reads no input.
                player1.GetComponent<Character_handler>().enabled = false;
            }
        
        }

        if (player2 != null)
        {
            if (turnNumber == 2)
            {
                GameObject.Find("CameraController").GetComponent<CameraController>().trackee = player2;
                if (!player2.GetComponent<Character_handler>().enabled)
                {
                    player2.GetComponent<Character_handler>().enabled = true;
                    player2.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
                }
            }
            else
            {
                player2.GetComponent<Character_handler>().enabled = false;
            }

        }

        if (player3 != null)
        {
            if (turnNumber == 3)
            {
                GameObject.Find("CameraController").GetComponent<CameraController>().trackee = player3;
                if (!player3.GetComponent<Character_handler>().enabled)
                {
                    player3.GetComponent<Character_handler>().enabled = true;
                    player3.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
                }
            }
            else
            {
                player3.GetComponent<Character_handler>().enabled = false;
            }

        }

        if (player4 != null)
        {
            if (turnNumber == 4)
            {
                GameObject.Find("CameraController").GetComponent<CameraController>().trackee = player4;
                if (!player4.GetComponent<Character_handler>().enabled)
                {
                    player4.GetComponent<Character_handler>().enabled = true;
                    player4.GetComponent<Character_handler>().FreeMoveToNextRoomCheck();
                }
            }
            else
            {
                player4.GetComponent<Character_handler>().enabled = false;
            }

        }
	}
		/// <summary>
		/// Shows health starting at mid-screen and the countdown 200 pixels from the right edge.
		/// </summary>
		void OnGUI () {
            GUI.Label(new Rect(Screen.width/2, 10, 100, 50), shipHealth.ToString());
            GUI.Label(new Rect(Screen.width - 200, 10, 100, 50), turnTimer.ToString());
		}

}
