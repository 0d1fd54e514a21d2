/*
 * Drives the player in a gravity-flipping runner. While no gate holds the player, the body is
 * pushed right every physics step and its horizontal speed is clamped to 9 to 12; a tap while
 * grounded inverts gravity and flips the sprite. Collision and trigger callbacks set the state
 * Update reads: pathTouch and JumpState track ground contact, Alive and deathStyle record how a
 * run ended, and GatePass, GateTouched and isGateTouch decide whether coloured gates block the
 * player or become triggers. Update also runs the shield timer, writes distance into GameData, and
 * on death banks the run's coins and shows the respawn panel.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;
using Analytics;

public class PlayerMovement : MonoBehaviour {

    /// <summary>
    /// Seconds one shield charge lasts; ApplyShield copies it into ShieldTimer.
    /// </summary>
    private float ShieldDuration = 10f;

    public Text Debugtext;

    public GameObject ShieldFxGobj;

    public GameObject JumpFxGobj;

    public GameObject RespawnDisplay;

    public GameObject DustFxGOj;

    public GameObject TransitionBgFx;

    private float Speed;

    private float GravityLimit;

    private bool JumpState;

    private bool Gravity;

    /// <summary>
    /// Counts the BASE colliders touched right now. For example, touching piece B (count 2) and
    /// then leaving piece A (count 1) keeps JumpState true.
    /// </summary>
    private int pathTouch;

    private bool Alive;

    private Vector2 PlayerVelocity;

    public Rigidbody2D Rd;

    public Text txtPrompt;

    public Text txtDistance;

    /// <summary>
    /// The colour the player carries, set by SetGatePass. Gates of this colour are turned into
    /// triggers so the player passes through.
    /// </summary>
    private PASSABLE GatePass;

    /// <summary>
    /// The colour of the last gate that blocked the player. SetGatePass releases the hold when the
    /// new pass matches it.
    /// </summary>
    private PASSABLE GateTouched;

    /// <summary>
    /// True while a non-matching gate blocks the player. While it is set, the forward force, the
    /// velocity reset and the speed clamp are all skipped, so the gate can hold the player back.
    /// </summary>
    public bool isGateTouch;

    /// <summary>
    /// Remaining shield seconds. It starts at 0, so the player begins unshielded.
    /// </summary>
    private float ShieldTimer;

    private bool isShield;

	public AudioSource StarCollectFx;

	public AudioSource GateFx;

	public AudioSource ObstacleFx;

	public AudioSource JumpFx;

	public AudioSource HitFallFx;

	public AudioSource DragonGateFx;

	public AudioSource ShieldFx;

    public AudioSource PlayMusic;

    public GameObject ForestStartPrefab;

    public GameObject IceStartPrefab;

    public GameObject DesertStartPrefab;

    private SpriteRenderer SpRenderer;

    private Animator PlayerAnimator;

    private GameObject[] respawns;

    public ThemeManager themeManagerScript;

    private Vector3 playerLastHitPos;

    private GameObject ObstacleHitGobj;

    private GameObject BaseGobj;

    private Vector3 playerLastJumpPos;

    private Vector3 playerLastFallPos;

    private Vector3 playerLastDiePos;

    /// <summary>
    /// NONE means there is no death to recover from. PlayerRespawn rebuilds the level only when
    /// this holds another value.
    /// </summary>
    private DEATHSTYLE deathStyle;

    // Use this for initialization
    public void Awake()
    {

        SpRenderer = GetComponent<SpriteRenderer>();

        PlayerAnimator = GetComponent<Animator>();
    }
    /// <summary>
    /// Gravity starts at scale +9, pulling downward, with an initial velocity of 10 to the right.
    /// Speed 16 is the force FixedUpdate applies each step.
    /// </summary>
    void Start () {

        Speed = 16;
        GravityLimit = 9;
        pathTouch = 0;
        Alive = true;
        JumpState = false;
        Gravity = true;
        isGateTouch = false;
        PlayerVelocity = new Vector2(10, 0);
        Rd.gravityScale = GravityLimit;
        Rd.velocity = PlayerVelocity;
        Rd.AddForce(new Vector3(Speed, 0));
        deathStyle = DEATHSTYLE.NONE; 

     }

    // Update is called once per frame
    void Update()
    {

        // isShielded is a one-shot request set by ShieldPick. It is cleared here so each pickup
        // calls ApplyShield once.
        if (GameData.gData.isShielded)
        {
            isShield = true;
            ApplyShield();
			if(GameData.gData.Sound)
				ShieldFx.Play ();
            GameData.gData.isShielded = false;
        }

        // When the timer is at or below zero, the player collider becomes solid again and the
        // shield effect is hidden.
        if (ShieldTimer <= 0)
        {
            isShield = false;
            GetComponent<CircleCollider2D>().isTrigger = false;
            ShieldFxGobj.SetActive(false);
        }
        else {
            ShieldTimer -= Time.deltaTime;
        }
        
        // This runs on every frame while dead, keeping velocity at zero and the die animation set.
        if (!Alive)
        {
            playerLastDiePos = GetComponent<Transform>().position;
            PlayerAnimator.SetBool("Die", true);

            Rd.velocity = new Vector2(0, 0);
            // isGameOver limits the payout to the first dead frame. GameCoin is added to TotalCoin
            // and the respawn panel is shown only once.
            if (!GameData.gData.isGameOver)
            {
                GameData.gData.TotalCoin += GameData.gData.GameCoin;
                LoseGame();
            }
            GameData.gData.isGameOver = true;

            PlayMusic.Stop();
            
        }
        else if (Input.GetMouseButtonDown(0) && JumpState && !(GameData.gData.GamePause))
        {

			// Taps in the left 10% of the width, the top 20% or the bottom 12.5% are ignored. On a
			// 1000x800 screen, only x>100 with 100<y<640 counts.
			if(Input.mousePosition.x > Screen.width*.1f && Input.mousePosition.y < Screen.height*.8f && Input.mousePosition.y > Screen.height*.125f)
			{

           		JumpFxGobj.SetActive(true);
            
            
            	JumpFxGobj.GetComponent<Transform>().position = GetComponent<Transform>().position;
            	playerLastJumpPos = GetComponent<Transform>().position;
				if(GameData.gData.Sound)
					JumpFx.Play ();
            
            	// The flip negates gravityScale and moves the player 1.5 up, or 1.07 down when
            	// flipping back. A negative y scale mirrors the sprite vertically.
            	if (Gravity)
            	{
                	Rd.gravityScale = -GravityLimit;
                	GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y+1.5f, 0);
                	transform.localScale = new Vector3(1.6f, -1.6f, 0);
                	if (isGateTouch)
                	{
                    	// While a gate blocks, this adds a backward push of -32 and a vertical
                    	// force of 2580 away from the gate.
                    	Rd.AddForce(new Vector3(-Speed * 2, 2580));
                	}
            
            	}
            	else
            	{
                	Rd.gravityScale = GravityLimit;
                	GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x, GetComponent<Transform>().position.y-1.07f, 0);
                	transform.localScale = new Vector3(1.6f, 1.6f, 0);
                	if (isGateTouch)
                	{
                    	Rd.AddForce(new Vector3(-Speed * 2, -2580));
                	}
            	}
            	Gravity = !Gravity;
        }
            // This sits outside the screen-area check, so any grounded tap restores base velocity
            // even when it does not flip gravity.
            if (!isGateTouch)
            {
                Rd.velocity = PlayerVelocity;
            }
        }

        // Speed on x is held at 10 or more, then clamped to 9 to 12. Both steps are skipped while
        // dead or held by a gate.
        if (Rd.velocity.x < PlayerVelocity.x && Alive && !isGateTouch)
        {

            Rd.velocity = PlayerVelocity;
        }
        if (Alive && !isGateTouch)
            Rd.velocity = new Vector2(Mathf.Clamp(Rd.velocity.x, 9, 12), Rd.velocity.y);

      
        // Every 5 world units count as 10 m. For example, x=37.3 gives 7 and then 70 m; negative x
        // shows 0.
        int distance = (int)(GetComponent<Transform>().position.x / 5);
		if (distance <= 0)
		{
			distance = 0;
		}
        // Distance is written only while alive, so the value from the moment of death stays on
        // screen.
        if (Alive) {
            GameData.gData.GameDistance = distance * 10;
            txtDistance.text = string.Empty + GameData.gData.GameDistance + " m";
        }


    }

    void FixedUpdate()
    {
        // Applies Speed as a constant rightward force each physics step unless a gate is holding
        // the player.
        if(!isGateTouch)
            Rd.AddForce(new Vector3(Speed, 0));
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {

        // Each ground contact raises pathTouch and allows a jump; OnCollisionExit2D lowers the
        // count.
        if (coll.gameObject.tag == "BASE")
        {
            pathTouch++;
            JumpState = true;
            DustFxGOj.SetActive(true);
        }

        if (coll.gameObject.tag == "BLOCK")
        {

            // With a shield the block becomes a trigger and the player passes through. The
            // isShield check in OnTriggerEnter2D then keeps it harmless.
            if (isShield)
            {
                coll.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            }
            else
            {
                // This only marks death. Update does the stop, the payout and the respawn panel on
                // its next run.
                Alive = false;

                Rd.velocity = PlayerVelocity;
				if(GameData.gData.Sound)
					ObstacleFx.Play ();
                playerLastHitPos = GetComponent<Transform>().position;
                deathStyle = DEATHSTYLE.HIT;
                ObstacleHitGobj = coll.gameObject; 

                MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("LostCauseEvent", new Dictionary<string, string> {
					{
						"Lost",
						"Hit Obstacle"
					}
				});
            }

            
           
                
            

        }

        // Touching the camera's collider ends the run as SCREENOUT.
        if (coll.gameObject.tag == "MainCamera")
        {
            Alive = false;

            Rd.velocity = PlayerVelocity;
            deathStyle = DEATHSTYLE.SCREENOUT;

			if(GameData.gData.Sound)
           		HitFallFx.Play ();

			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("LostCauseEvent", new Dictionary<string, string> {
				{
					"Lost",
					"Fall"
				}
			});	 
				
        }

        // A gate of the carried colour, or any gate while shielded, becomes a trigger. Otherwise
        // the player is held, and GateTouched records the gate's colour for SetGatePass.
        if (coll.gameObject.tag == "PASSABLE_R")
        {

            if (isShield || GatePass == PASSABLE.RED)
            {

                coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            }
            else
            {
                GateTouched = PASSABLE.RED;
                isGateTouch = true;

            }
        }
        else if (coll.gameObject.tag == "PASSABLE_G")
        {

            if (isShield || GatePass == PASSABLE.GREEN)
            {
                coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            }
            else
            {
                GateTouched = PASSABLE.GREEN;
                isGateTouch = true;


            }
        }
        else if (coll.gameObject.tag == "PASSABLE_B")
        {

            if (isShield || GatePass == PASSABLE.BLUE)
            {
                coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            }
            else
            {
                GateTouched = PASSABLE.BLUE;
                isGateTouch = true;


            }
        }



    }

    /// <summary>
    /// Ground and blocks touched while dead become triggers, so they stop colliding with the body.
    /// Ground touched while alive is forced solid and records the last standing position.
    /// </summary>
    public void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "BASE" && !Alive)
        {
            coll.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            BaseGobj = coll.gameObject;
        }

        if (coll.gameObject.tag == "BASE" && Alive)
        {
            coll.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
            playerLastFallPos = GetComponent<Transform>().position;
            BaseGobj = coll.gameObject;
        }

        if (coll.gameObject.tag == "BLOCK" && !Alive)
        {
            coll.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }


        // Handles a matching pass picked up while already pressed against the gate: the gate opens
        // on the next contact frame.
        if (coll.gameObject.tag == "PASSABLE_R" && GatePass == PASSABLE.RED)
        {
            coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
        }
        else if (coll.gameObject.tag == "PASSABLE_G" && GatePass == PASSABLE.GREEN)
        {
            coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
        }
        else if (coll.gameObject.tag == "PASSABLE_B" && GatePass == PASSABLE.BLUE)
        {
            coll.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
        }

    }

    public void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "BASE")
        {
            // Only when the count reaches 0 is the player treated as airborne and unable to jump.
            pathTouch--;
            if (pathTouch == 0)
            {
                JumpState = false;
            }
            
            
        }


        // Leaving a gate's solid collider releases the hold.
        if (coll.gameObject.tag == "PASSABLE_R")
        {
            isGateTouch = false;
        }
        else if (coll.gameObject.tag == "PASSABLE_G")
        {
            isGateTouch = false;
        }
        else if (coll.gameObject.tag == "PASSABLE_B")
        {
            isGateTouch = false;
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "STAGE")
        {
            Debugtext.text = other.name;
        }

        if (other.tag == "ENTRYGATE")
        {
            GameData.gData.DreamWorldEntryGate = true;
			if(GameData.gData.Sound)
				DragonGateFx.Play ();
            TransitionBgFx.SetActive(true);
        }

        if (other.tag == "EXITGATE")
        {
            GameData.gData.isDreamWorld = false;
            GameData.gData.DreamWorldExitGate = true;
            TransitionBgFx.SetActive(true);
        }

        // Stars collected in this run go to GameCoin. They reach TotalCoin only when Update
        // handles the death.
        if (other.tag == "COIN") {
			GameData.gData.GameCoin++;
			if(GameData.gData.Sound)
            	StarCollectFx.Play();

        }
            

        // A block met as a trigger kills only when unshielded. This path sets HIT without the
        // sound and analytics of the collision path.
        if (other.tag == "BLOCK" && !isShield)
        {
            Alive = false;
            deathStyle = DEATHSTYLE.HIT;
        }

        if (other.tag == "MainCamera" || other.tag == "DEADZONE")
        {
            
            Alive = false;
            
			if(GameData.gData.Sound)
			   	HitFallFx.Play ();
            
            // JumpState is still true if a ground contact was counted when the player fell, which
            // gives FALL; otherwise the death is JUMPFALL.
            if (JumpState)
                deathStyle = DEATHSTYLE.FALL;
            else	
                deathStyle = DEATHSTYLE.JUMPFALL;
            
			MonoSingleton<Analytics.Flurry>.Instance.LogEvent ("LostCauseEvent", new Dictionary<string, string> {
				{
					"Lost",
					"Fall"
				}
            });
        }



        // Passing a gate of the carried colour plays the gate sound and makes sure the gate is a
        // trigger.
        if (other.tag == "PASSABLE_R" && GatePass == PASSABLE.RED)
        {
            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
			if(GameData.gData.Sound)
				GateFx.Play ();
        }
        else if (other.tag == "PASSABLE_G" && GatePass == PASSABLE.GREEN)
        {
            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;

		    if(GameData.gData.Sound)
				GateFx.Play ();			    
        }
        else if (other.tag == "PASSABLE_B" && GatePass == PASSABLE.BLUE)
        {
            other.gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
            
	    	if(GameData.gData.Sound)
             		GateFx.Play ();               					
        	}

    }

    public void OnTriggerExit2D(Collider2D other)
    {
        

        if (other.tag == "ENTRYGATE")
        {
            GameData.gData.DreamWorldEntryGate = false;
        }

        if (other.tag == "EXITGATE")
        {
            GameData.gData.DreamWorldExitGate = false;
        }
        // Leaving any gate's trigger area uses up the pass: GatePass returns to NONE and the
        // sprite turns white again.
        if (other.tag == "PASSABLE_R")
        {
            isGateTouch = false;
            GatePass = PASSABLE.NONE;
            SpRenderer.color = new Color(1, 1, 1);

        }
        else if (other.tag == "PASSABLE_G")
        {
            isGateTouch = false;
            GatePass = PASSABLE.NONE;
            SpRenderer.color = new Color(1, 1, 1);

        }
        else if (other.tag == "PASSABLE_B")
        {

            isGateTouch = false;
            GatePass = PASSABLE.NONE;
            SpRenderer.color = new Color(1, 1, 1);
        }      
    }


    //0 - NONE/WHITE
    //1 - RED
    //2 - GREEN
    //3 - BLUE
    public void SetGatePass(int GateNum)
    {

        // Numbers outside 0 to 3 leave the pass and colour unchanged, but the GateTouched check
        // below still runs.
        switch (GateNum)
        {

            case 0:
                GatePass = PASSABLE.NONE;
                SpRenderer.color = new Color(1f, 1f, 1f);
                break;
            case 1:
                GatePass = PASSABLE.RED;
                SpRenderer.color = new Color(0.98f, 0.63f, 0.37f);
                break;
            case 2:
                GatePass = PASSABLE.GREEN;
                SpRenderer.color = new Color(0, 1f, 0);
                break;
            case 3:
                GatePass = PASSABLE.BLUE;
                SpRenderer.color = new Color(0.45f, 0.62f, 0.93f);
                break;
        }

        // If the new pass matches the gate that is holding the player, the hold is released at
        // once. The gate itself opens on the next OnCollisionStay2D.
        if (GatePass == GateTouched)
        {
            isGateTouch = false;
        }

    }

    public void ApplyShield()
    {

        // Uses one stored charge and restarts the timer at 10 seconds; with no charges nothing
        // changes.
        if (GameData.gData.Shield > 0)
        {
            GameData.gData.Shield -= 1;
            isShield = true;
            ShieldTimer = ShieldDuration;
            ShieldFxGobj.SetActive(true);
        }
    }

    void LoseGame()
    {

        RespawnDisplay.SetActive(true);

    }

    public void PlayerRespawn() {




        // The offset puts the start prefab's centre half its collider width ahead of the death x,
        // minus 30. A width of 100 gives 50-30=20. DESERT uses the forest prefab's width, and any
        // other theme leaves the offset at 0.
        float offset = 0;
        if (themeManagerScript.CurrentTheme == BGTheme.FOREST || themeManagerScript.CurrentTheme == BGTheme.DESERT )
        {           
            offset = (ForestStartPrefab.GetComponent<BoxCollider2D>().size.x / 2) - 30;
        }
        else if (themeManagerScript.CurrentTheme == BGTheme.ICE)
        {
            offset = (IceStartPrefab.GetComponent<BoxCollider2D>().size.x / 2) - 30;
        }



        // Stages are cleared before the deathStyle check, so they are removed even when there is
        // no death to respawn from.
        ClearAllStage();

        // NONE means no death since the last respawn, so only the GameData request flag is
        // cleared.
        if (deathStyle != DEATHSTYLE.NONE)
        {
            themeManagerScript.Intiate();

            if (GameData.gData.Sound)
                PlayMusic.Play();

            Alive = true;

            PlayerAnimator.SetBool("Die", false);

            GameData.gData.isGameOver = false;

            RespawnDisplay.SetActive(false);


            // The player restarts at the death x with y at 0, and the start piece is placed offset
            // ahead of it.
            GetComponent<Transform>().position = new Vector3(playerLastDiePos.x, 0, 0);

            Vector3 nextPlantPos = new Vector3(playerLastDiePos.x + offset, 0f, 0f);
            if (themeManagerScript.CurrentTheme == BGTheme.FOREST)
            {
                Instantiate(ForestStartPrefab, nextPlantPos, Quaternion.identity);
            }
            else if (themeManagerScript.CurrentTheme == BGTheme.DESERT)
            {
                Instantiate(DesertStartPrefab, nextPlantPos, Quaternion.identity);
            }
            else if (themeManagerScript.CurrentTheme == BGTheme.ICE)
            {
                Instantiate(IceStartPrefab, nextPlantPos, Quaternion.identity);
            }

            deathStyle = DEATHSTYLE.NONE;

        }
        else
        {
            GameData.gData.RespawnPlayer = false;
        }
    }

    void ClearAllStage()
    {

        // FindGameObjectWithTag returns a single object, so only one DREAMSTAGE is removed per
        // call.
        GameObject gobj = GameObject.FindGameObjectWithTag("DREAMSTAGE");
        if (gobj != null)
        {
            DestroyImmediate(gobj);
            gobj = null;
        }

        // respawns is set to null at the end, so each call searches again and includes stages
        // spawned since the last respawn.
        if (respawns == null)
            respawns = GameObject.FindGameObjectsWithTag("STAGE");

        foreach (GameObject p in respawns)
        {
            DestroyImmediate(p);
        }
        if (respawns != null)
            respawns = null;


    }
}
