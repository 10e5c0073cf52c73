/*
 * Drives one player's turn. It reads the c1 stick and buttons to walk the character, records which
 * hazard or door trigger the character stands in, and runs a chain of coroutines that spends
 * action points on actions. Game_Handler enables this component and calls FreeMoveToNextRoomCheck
 * to start a turn. From there WaitForPlayerAction, PlayerAction, PlayPuzzle, RandomiseSideEffects
 * and CheckAP hand off to one another until EndTurn applies ship damage and advances
 * Game_Handler.turnNumber. Coroutines are started by name, which is what lets StopCoroutine by
 * name end the timer and the wait, and hazard counts go through the HazardManager pool as hazards
 * are switched on and off.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class Character_handler : MonoBehaviour
{
    
	/// <summary>
	/// Raw stick values, read each frame while input is accepted; a value above 0.1 either way on
	/// either axis counts as walking.
	/// </summary>
	public float axisy;
	public float axisx;
    /// <summary>
    /// moveSpeed is what Update moves by: it is set to speed while the stick is pushed and to 0
    /// otherwise, and Start sets speed to 3.
    /// </summary>
    public float moveSpeed;
    public float speed;
    /// <summary>
    /// These flags are set by OnTriggerEnter on a matching tag and cleared on exit or when the
    /// action is taken; they decide which action the c1i button produces.
    /// </summary>
    public bool canFire;
    public bool canBreach;
    public bool canWire;
    /// <summary>
    /// canDoor is not cleared on exit: Update consumes it on the next frame and turns it straight
    /// into ADVANCE_ROOM.
    /// </summary>
    public bool canDoor;
    /// <summary>
    /// Every value after NONE costs one action point in PlayerAction.
    /// </summary>
    private enum ACTION { NONE, ADVANCE_ROOM, OPEN_BOX, WIRES, FIRE, BREACH}

    public Vector3 direction;
	public GameObject gameSettings;
    /// <summary>
    /// Copied from Game_Handler.turnNumber every frame; it picks this player's floor
    /// FloorP{turnNum} and the hazards EndTurn charges for.
    /// </summary>
    public int turnNum;
    
    public Texture2D AP;
    public int DefaultActionPoints;
    /// <summary>
    /// Points left this turn, reset to DefaultActionPoints when a turn starts.
    /// </summary>
    private int ActionPoints;

    /// <summary>
    /// Seconds EndTurn holds with controls off before the turn passes on.
    /// </summary>
    private const float SwitchTurnTimeout = 3.0f;
    /// <summary>
    /// When false, Update ignores the stick and buttons; puzzles and EndTurn switch it off.
    /// </summary>
    private bool accept_user_input = true;

    /// <summary>
    /// Hazards won in puzzles since the turn began; EndTurn turns each one into restored health and
    /// then resets the count.
    /// </summary>
    private int fixed_hazards = 0;


    //new controls
    //new Room Controls 
    private GameObject CurrentRoom;
    /// <summary>
    /// Update sets this when an action is chosen, and action holds which one; WaitForPlayerAction
    /// clears it before waiting and then polls it.
    /// </summary>
    private bool actionPerformed;
    private ACTION action;
    /// <summary>
    /// The last hazard or door trigger entered; a won puzzle deactivates it, and leaving the
    /// trigger does not clear it.
    /// </summary>
    private GameObject actionTarget;
    /// <summary>
    /// Only ApplyAPPenalty reads or writes these two.
    /// </summary>
    private int max_ap;
    private int old_max_ap;
    // The running mini-game's name and camera, kept for TurnTimer.
    private string gamename;
    private Camera cam;


    // Use this for initialization
    private void Start()
    {
        speed = 3f;
        // This is the same object Game_Handler lives on, and Update reads turnNumber from it each
        // frame.
        gameSettings = GameObject.Find("GameHandler");
        ActionPoints = DefaultActionPoints;
        EnablePlayerControls();
    }

    /// <summary>
    /// Finds the first room lazily as the child named Room under FloorP{turnNum}, then caches it.
    /// ActivateNextRoom later replaces the cache with the next nested room, so the value follows
    /// progress across turns.
    /// </summary>
    public GameObject GetCurrentRoom()
    {
        if (CurrentRoom == null)
        {
            CurrentRoom = GameObject.Find(string.Format("FloorP{0}", turnNum)).transform.Find("Room").gameObject;
        }
        return CurrentRoom;
    }
    


    private void DisablePlayerControls()
    {
        accept_user_input = false;
        // Also stops the walk animation, so it does not keep playing while the character cannot
        // move.
        animation.Stop();
    }

    private void EnablePlayerControls()
    {
        accept_user_input = true;
    }

    // Update is called once per frame
    // Overrides KeyBoards with Controller Inputs
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }


        // The turn timer and spent AP end turns through TurnTimer and CheckAP.

        turnNum = gameSettings.GetComponent<Game_Handler>().turnNumber;
        
        if(accept_user_input)
        {
            axisx = Input.GetAxis("c1x");
            axisy = Input.GetAxis("c1y");
            // Moves along the facing set by LookAt, using the moveSpeed set below on the previous
            // frame; Translate works in local space by default.
            transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

            // Releasing c1s ends the turn at once, whatever points remain.
            if(Input.GetButtonUp("c1s"))
            {
                StartCoroutine("EndTurn");
            }

            // Rotates the stick input by 45 degrees into world axes, with z becoming the vector's
            // x component and x its z. For axisx 1, axisy 0 this gives z 0.707 and x 0.707, so
            // direction is (0.707, 0, 0.707); for axisx 0, axisy 1 it gives (-0.707, 0, 0.707).
            if (axisx > .1f || axisx < -.1f || axisy < -.1f || axisy > .1f)
            {
                //for rotation
                float z = Mathf.Cos(45 * Mathf.Deg2Rad) * axisx - Mathf.Sin(45 * Mathf.Deg2Rad) * axisy;
                float x = Mathf.Sin(45 * Mathf.Deg2Rad) * axisx + Mathf.Cos(45 * Mathf.Deg2Rad) * axisy;
                direction = new Vector3(z, 0, x);
                // Looking at a point ahead along direction turns the character to face it; the
                // factor 10 only places that point further out.
                transform.LookAt(transform.position + 10 * direction);
    
                moveSpeed = speed;
                animation.Play("Walk");
            }
            else
            {
                moveSpeed = 0;
                animation.Stop();
            }

            // The same c1i press serves fire, wires and breach. When several flags are set, each
            // later block overwrites action, so breach wins over wires and wires wins over fire.
            if(canFire && Input.GetButtonDown("c1i"))
            {
                action = ACTION.FIRE;
                actionPerformed = true;
            }

            if(canWire && Input.GetButtonDown("c1i"))
            {
                action = ACTION.WIRES;
                actionPerformed = true;
            }

            if(canBreach && Input.GetButtonDown("c1i"))
            {
                action = ACTION.BREACH;
                actionPerformed = true;
            }

            // Touching a door advances the room without any button press; clearing the flag here
            // makes it fire once per entry.
            if (canDoor)
            {
                canDoor = false;
                action = ACTION.ADVANCE_ROOM;
                actionPerformed = true;
            }

        }
    }

    /// <summary>
    /// Each tagged trigger records itself as actionTarget and enables the matching action; a door
    /// is also marked tripped on its Door_handler.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        
        
        if (other.CompareTag("Fire"))
        {
            actionTarget = other.gameObject;
            canFire = true;
        }
        

        if (other.CompareTag("Breach"))
        {
            actionTarget = other.gameObject;
            canBreach = true;
        }

        if (other.CompareTag("Wire"))
        {
            actionTarget = other.gameObject;
            canWire = true;
        }

        if (other.CompareTag("Door"))
        {
            actionTarget = other.gameObject;
            canDoor = true;
            other.GetComponent<Door_handler>().tripped = true;
        }
    }

    /// <summary>
    /// Leaving a hazard withdraws its action, but canDoor is left to Update and actionTarget is
    /// kept.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        
        if (other.CompareTag("Fire"))
        {
            canFire = false;
        }

        if (other.CompareTag("Breach"))
        {
            canBreach = false;
        }

        if (other.CompareTag("Wire"))
        {
            canWire = false;
        }
    }
    
    /// <summary>
    /// Draws the AP texture once per remaining action point, 50 pixels apart from the left edge, so
    /// 3 points give icons at x 0, 50 and 100. Counts of 0 or above 4 draw nothing.
    /// </summary>
    void OnGUI()
    {
        if(ActionPoints == 1)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
        }
        if (ActionPoints == 2)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
        }
        if (ActionPoints == 3)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
            GUI.Label(new Rect(100, 0, 100, 50), AP);
        }
        if (ActionPoints == 4)
        {
            GUI.Label(new Rect(0, 0, 100, 50), AP);
            GUI.Label(new Rect(50, 0, 100, 50), AP);
            GUI.Label(new Rect(100, 0, 100, 50), AP);
            GUI.Label(new Rect(150, 0, 100, 50), AP);
        }
    }
    
    /// <summary>
    /// Returns the room's Breach, Fire and Wires children in that order, or null for a null room.
    /// Each room needs all three children, because a missing one makes FindChild give null and the
    /// .gameObject access then throws.
    /// </summary>
    private List<GameObject> GetHazards(GameObject room)
    {
        if (room == null) return null;
        List<GameObject> hazards = new List<GameObject>();
        hazards.Add(room.transform.FindChild("Breach").gameObject);
        hazards.Add(room.transform.FindChild("Fire").gameObject);
        hazards.Add(room.transform.FindChild("Wires").gameObject);
        return hazards;
    }

    /// <summary>
    /// Both filters need a non-null room, because LINQ throws on the null that GetHazards gives.
    /// activeInHierarchy also reads false when a parent is inactive.
    /// </summary>
    private List<GameObject> GetActiveHazards(GameObject room)
    {
        return GetHazards(room).Where(g => g.activeInHierarchy).ToList();
    }

    private List<GameObject> GetInactiveHazards(GameObject room)
    {
        return GetHazards(room).Where(g => !g.activeInHierarchy).ToList();
    }

    // Timer
    public IEnumerator TurnTimer()
    {
        // Resets the shared timer to timeOut and counts it down by frame time. At zero it stops
        // every coroutine on this component, including a running mini-game wait, removes that
        // mini-game, and then ends the turn.
        Debug.Log("Timer");
        Game_Handler handler = GameObject.Find("GameHandler").GetComponent<Game_Handler>();
        // Each start resets the shared countdown, so a restart gives a fresh timeOut.
        handler.turnTimer = handler.timeOut;
        while (handler.turnTimer > 0)
        {
            handler.turnTimer -= Time.deltaTime;
            yield return null;
        }
        Debug.Log("EndTimer");
        StopAllCoroutines();
        // A mini-game still on screen goes as a lost one does, without the penalty.
        if (cam != null && cam.enabled)
        {
            ClosePuzzle();
        }
        StartCoroutine("EndTurn"); //Turn Ends
    }

    //FREEROAM GAME LOOP
    public void FreeMoveToNextRoomCheck()
    {
        // Called by Game_Handler when this player's turn begins. Stopping first keeps a single
        // timer running, and StopCoroutine by name only reaches coroutines that were started by
        // that name.
        StopCoroutine("TurnTimer");
        StartCoroutine("TurnTimer");
        // A new turn gets a full set of points and no fixed hazards yet.
        ActionPoints = DefaultActionPoints;
        fixed_hazards = 0;
        if (GetCurrentRoom() == null)
        {
            throw (new UnityException("Current Room not initialised"));
        }

        bool no_active_hazards = true;
        var Hazards = GetHazards(GetCurrentRoom());
        if (Hazards == null || Hazards.Count == 0)
        {
            throw new UnityException("Why no hazardsa?");
        }
        // The loop stops at the first active hazard; the room counts as clear only if all three
        // are inactive.
        for (var i = 0; i < Hazards.Count && no_active_hazards; i++)
        {
            if (Hazards[i].activeInHierarchy)
            {
                no_active_hazards = false;
            }
        }
        
        if (no_active_hazards)
        {
            // A room that is already clear opens its door collider and moves straight on, with no
            // point spent.
            GameObject DoorObj = GetCurrentRoom().transform.FindChild("Door_Col").gameObject;
            DoorObj.SetActive(false);


            ActivateNextRoom();
        }
        else
        {
            Debug.Log("Wait");
            // Otherwise the turn waits for the player to pick an action.
            StartCoroutine("WaitForPlayerAction");
        }
    }

    /// <summary>
    /// Leaves the current room. This player's active hazards go back to the pool and are switched
    /// off, and CurrentRoom steps to its nested Room child. With no next room, scene 4 loads;
    /// otherwise 1 to 3 hazards are switched on and CheckAP resumes the turn.
    /// </summary>
    private void ActivateNextRoom()
    {
        // Disable previous set of hazards
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();

        List<GameObject> activeHazards = settings.GetHazardManager().GetAllActiveHazardsByPlayerNumber(turnNum);
        // The pool count is restored, one per active hazard, before the objects are switched off.
        settings.GetHazardManager().ReturnHazardToPool(activeHazards.Count);
        foreach (GameObject hazard in activeHazards)
        {
            hazard.SetActive(false);
        }

        
        Transform nextRoom = GetCurrentRoom().transform.FindChild("Room");
        // Rooms are nested, each next room being the current one's child named Room, which is the
        // same chain FloorController walks.
        CurrentRoom = nextRoom != null ? nextRoom.gameObject : null;

        
        if (CurrentRoom == null)
        {
            Application.LoadLevel(4);
            // Keeps this object alive through the scene load.
            DontDestroyOnLoad(gameObject);
            Debug.Log("BIG WIN");
        }
        else
        {
            // Integer Random.Range excludes its maximum, so 1, 2 or 3 hazards are wanted. If the
            // pool holds fewer ready than that, none spawn: 2 ready against 3 wanted gives 0.
            int hazards_needed = UnityEngine.Random.Range(1, 4);
            if (GameObject.Find("Settings").GetComponent<Settings>().GetHazardManager().TotalReadyHazards() < hazards_needed)
            {
                hazards_needed = 0;
                //No hazards for you
            }
            else
            {
                List<GameObject> Hazards = GetHazards(GetCurrentRoom());
                if (Hazards == null || Hazards.Count == 0)
                {
                    throw new UnityException("Why no hazards?");
                }
                // GetHazards returns three entries, and at most 3 hazards are wanted.
                if (hazards_needed > Hazards.Count)
                {
                    throw new UnityException("There aren't enough hazards in this room"); //This shouldn't happen if design is balanced
                }

                for (var i = 0; i < hazards_needed; i++)
                {
                    // Each pick comes from the hazards that are still inactive, so no hazard is
                    // switched on twice.
                    var inactiveHazards = Hazards.Where(g => !g.activeInHierarchy).ToList();
                    int Index = UnityEngine.Random.Range(0, inactiveHazards.Count);
                    inactiveHazards[Index].SetActive(true);
                }

                // The pool is charged once for all the hazards switched on.
                GameObject.Find("Settings").GetComponent<Settings>().GetHazardManager().TakeHazardsFromPool(hazards_needed);
            }

            Debug.Log("AActivate Next" + hazards_needed);
            // The turn continues if points remain and ends otherwise.
            StartCoroutine("CheckAP");
        }    
    }

    
    //Free Roaming Options
    private IEnumerator WaitForPlayerAction()
    {
        Debug.Log("Wait");
        // Clearing the flag first drops any action chosen before the wait began; the loop then
        // polls once per frame until Update sets it.
        actionPerformed = false;
        while (!actionPerformed)
        {
            yield return null;
        }
        // The chosen action is passed as a value, so later presses do not change the one being
        // handled.
        StartCoroutine("PlayerAction", action);
    }

    private IEnumerator PlayerAction(ACTION action)
    {

        Debug.Log("ACt");
        // NONE is the lowest value and BREACH the highest, so every action other than NONE costs
        // one point.
        if (action > ACTION.NONE && action <= ACTION.BREACH) //One of the 5 main in-game actions
        {
            ActionPoints--;
            Debug.Log(ActionPoints);
        }


        switch (action)
        {
            case (ACTION.ADVANCE_ROOM):
                ActivateNextRoom();
                break;
            case (ACTION.OPEN_BOX):
                StartCoroutine("OpenContainer");
                break;
            case (ACTION.WIRES):
                // Clearing the flag before the puzzle keeps the same hazard from being offered
                // again until its trigger is re-entered.
                canWire = false;
                StartCoroutine("PlayPuzzle", ACTION.WIRES);
                break;
            case (ACTION.FIRE):
                canFire = false;
                Debug.Log("PuzzleFre");
                StartCoroutine("PlayPuzzle", ACTION.FIRE);
                break;
            case (ACTION.BREACH):
                canBreach = false;
                StartCoroutine("PlayPuzzle", ACTION.BREACH);
                break;

        }
        yield return null;
    }

    /// <summary>
    /// Spawns the mini-game for the action, swaps to its camera and freezes movement, then polls
    /// the game's state each frame until it leaves PLAYING. A loss closes the game and applies the
    /// penalty, which ends the turn. A win closes it, counts the fix, returns one hazard to the
    /// pool, hides actionTarget and runs side effects.
    /// </summary>
    private IEnumerator PlayPuzzle(ACTION action)
    {
        MiniGame game = null;
        switch (action)
        {
            case (ACTION.WIRES):
                {
                    GameObject mashgame = ((GameObject)Instantiate(Resources.Load("MashingMinigame/Prefabs/MashingMiniGame")));
                    // The name is stored in gamename so ClosePuzzle can find and destroy this
                    // instance; wires and fire share the mashing prefab and differ only in name
                    // and camera.
                    mashgame.name = gamename = "WireGame";
                    game = mashgame.GetComponentInChildren<ButtonMasherController>();
                }
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find("WireCam").GetComponent<Camera>();
                cam.enabled = true;
                DisablePlayerControls();
                break;
            case (ACTION.FIRE):
                {
                    GameObject mashgame = ((GameObject)Instantiate(Resources.Load("MashingMinigame/Prefabs/MashingMiniGame")));
                    mashgame.name = gamename = "FireGame";
                    game = mashgame.GetComponentInChildren<ButtonMasherController>();
                }
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find("MashCamera").GetComponent<Camera>();
                cam.enabled = true;
                DisablePlayerControls();
                break;
            case (ACTION.BREACH):
                {
                    // The breach game is spawned at a fixed world position.
                    GameObject miniGame = (GameObject)Instantiate(Resources.Load("Breach/Prefabs/BreachController"), new Vector3(131.6f, 17.5f, 105.7f), Quaternion.identity);
                    miniGame.name = gamename = "BreachGame";
                    game = miniGame.GetComponentInChildren<Controller>();
                }
                GameObject.Find("Main Camera").GetComponent<Camera>().enabled = false;
                cam = GameObject.Find("BreachCam").GetComponent<Camera>();
                cam.enabled = true;
                DisablePlayerControls();
                break;
        }

        
        // None of the three puzzle actions leaves game null; any other action ends up here.
        if (game == null) throw (new UnityException("PlayPuzzle: NullPuzzle MiniGame"));
        MiniGame.STATE state = game.GetState();
        while (state == MiniGame.STATE.PLAYING)
        {
            yield return null;
            state = game.GetState();
        }

        // A state other than LOST or WON starts nothing further.
        switch (state)
        {
            case (MiniGame.STATE.LOST):
                Debug.Log("LOST");
                ClosePuzzle();
                StartCoroutine("ApplyAPPenalty");
                break;

            case (MiniGame.STATE.WON):
                Debug.Log("WON");
                ClosePuzzle();
                // Counted for EndTurn's health restore, which is separate from the pool return
                // just below.
                fixed_hazards++;
                GameObject.Find("Settings").GetComponent<Settings>().GetHazardManager().ReturnHazardToPool(1);
                // actionTarget is the last trigger entered, so this hides the hazard the player is
                // standing in.
                actionTarget.SetActive(false);
                StartCoroutine("RandomiseSideEffects");
                break;
        }
        yield return null;
    }

    /// <summary>
    /// Removes the running mini-game, swaps its camera back for the main camera, and gives the
    /// player's controls back.
    /// </summary>
    private void ClosePuzzle()
    {
        // Relies on gamename and cam from the latest PlayPuzzle; TurnTimer checks cam before
        // calling this.
        Destroy(GameObject.Find(gamename));
        cam.enabled = false;
        GameObject.Find("Main Camera").GetComponent<Camera>().enabled = true;
        EnablePlayerControls();
    }

    
    /// <summary>
    /// Toggles up to GetSideEffectsLimit() hazards chosen at random across all floors: active turns
    /// inactive and inactive turns active. Removing each pick stops a double toggle. Pool counts are
    /// left as they are here. The limit must not exceed the number of hazards.
    /// </summary>
    private IEnumerator RandomiseSideEffects()
    {
        Debug.Log("RandSideEffect");
        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();
        int numSideEffects = settings.GetSideEffectsLimit();
        // GetAllHazards builds a fresh list, so removing picks from it does not touch the manager.
        List<GameObject> hazards = settings.GetHazardManager().GetAllHazards();
        while (numSideEffects > 0)
        {
            numSideEffects--;

            int index = UnityEngine.Random.Range(0, hazards.Count);
            
            hazards[index].SetActive(!hazards[index].activeInHierarchy);
           
            hazards.Remove(hazards[index]);
            
        }
        yield return null;
        
        // The point was already spent in PlayerAction; CheckAP decides whether the turn goes on.
        StartCoroutine("CheckAP");
    }

    /// <summary>
    /// Does nothing beyond the log, then waits one frame and hands on to CheckAP.
    /// </summary>
    private IEnumerator OpenContainer(GameObject box)
    {
        Debug.Log("OpenCont");
        yield return null;
        StartCoroutine("CheckAP");
    }

    /// <summary>
    /// Lowers max_ap only while old_max_ap is not above it, then ends the turn. Starting from 0 and
    /// 0, the first call sets old_max_ap to 0 and max_ap to -1; a second call finds 0 &gt; -1 and
    /// changes nothing.
    /// </summary>
    private IEnumerator ApplyAPPenalty()
    {
        Debug.Log("ApplyAPPen");
        if(old_max_ap > max_ap)
        {
            //Only one penalty per turn
        }
        else
        {
            old_max_ap = max_ap;
            max_ap--;
        }
        yield return null;
        StartCoroutine("EndTurn");
    }

    
    /// <summary>
    /// Most actions return here: with points left it waits for the next action, and at zero it ends
    /// the turn.
    /// </summary>
    private IEnumerator CheckAP()
    {
        Debug.Log("CheckAP");
        if (ActionPoints > 0)
        {
            StartCoroutine("WaitForPlayerAction");
        }
        else
        {
            StartCoroutine("EndTurn");
        }
        yield return null;
    }

    /// <summary>
    /// Charges the ship for this player's active hazards and refunds it for hazards fixed this
    /// turn, clears those hazards and pauses. It then passes the turn on by incrementing
    /// Game_Handler.turnNumber.
    /// </summary>
    private IEnumerator EndTurn()
    {
        Debug.Log("EndTurn");
        // A turn ends once: its timer and any wait for an action end with it.
        StopCoroutine("TurnTimer");
        StopCoroutine("WaitForPlayerAction");

        Settings settings = GameObject.Find("Settings").GetComponent<Settings>();

        List<GameObject> activehazards = settings.GetHazardManager().GetAllActiveHazardsByPlayerNumber(turnNum);

        Game_Handler ship_handler = GameObject.Find("GameHandler").GetComponent<Game_Handler>();
        // Each hazard is worth shipMaxHealth / GetNyetLimit() in integer division, so the limit
        // must be non-zero. With 180 and a limit of 6 that is 30, so 2 active and 1 fixed take
        // full health from 180 to 180 - 60 + 30 = 150.
        ship_handler.shipHealth -= activehazards.Count * (ship_handler.shipMaxHealth / settings.GetNyetLimit());
        ship_handler.shipHealth += fixed_hazards * (ship_handler.shipMaxHealth / settings.GetNyetLimit());
        fixed_hazards = 0;

        //Turn off active hazards
        settings.GetHazardManager().ReturnHazardToPool(activehazards.Count);
        // After the pool return above, switching these off leaves none of this floor's hazards on.
        foreach (GameObject hazard in activehazards)
        {
            hazard.SetActive(false);
        }

        DisablePlayerControls();
        // Controls stay off while DisplayShipDamage waits.
        yield return StartCoroutine(DisplayShipDamage(ship_handler.shipHealth));
        EnablePlayerControls();

        // At zero or below the fail scene loads, and the code below still advances the turn.
        if (ship_handler.shipHealth <= 0)
        {
            Explode();
        }

        // A turnNumber past the last player is wrapped back to 1 by Game_Handler.Update, which
        // then enables the next player.
        gameSettings.GetComponent<Game_Handler>().turnTimer = 100f;
        gameSettings.GetComponent<Game_Handler>().turnNumber = (gameSettings.GetComponent<Game_Handler>().turnNumber+1);
        gameSettings.GetComponent<Game_Handler>().started = false;
        yield return null;
    }

    /// <summary>
    /// Waits SwitchTurnTimeout, 3 seconds, as the pause between turns.
    /// </summary>
    private IEnumerator DisplayShipDamage(int ship_damage)
    {
        Debug.Log("SHIPDAMAGE " + SwitchTurnTimeout);
        yield return new WaitForSeconds(SwitchTurnTimeout);
    }

    private void Explode()
    {
        Debug.Log("KABOOOOOOM!");
        
        Application.LoadLevel(3); // 3 would be fail
    }

}
