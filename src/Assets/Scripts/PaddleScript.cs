/*
 * Moves the paddle from horizontal input and clamps it, and any balls held on it, to the level
 * width. It also launches held balls at an angle set by where each one sits on the paddle. Held
 * balls are AttachedBall entries in attachedBalls: SpawnBall, the sticky-paddle trigger and
 * SpawnExtraBalls mode 2 add entries, FixedUpdate keeps each ball at paddle x plus its offset, and
 * either LaunchBall overload frees them and empties the list. GrowPaddle sets bIsLargePaddle,
 * which the launch angle, the rebound speed and the spacing of extra balls all read. The paddle
 * survives scene loads, and OnLevelWasLoaded resets the ball count and the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;    
    
public class PaddleScript : MonoBehaviour {

	public GameObject ballPrefab;
	public int numBalls;
    public GameObject paddleLightning;
    public GameObject reticle;

    /// <summary>
    /// Half-width of the playfield in world units; the paddle's x and every held ball's x are
    /// clamped to [-10.5, 10.5].
    /// </summary>
    private float dScreenWidth = 10.5f;
   
    public float paddleSpeed = 15;
    public float dPaddlePositionY = -12.75f;
    public float dBallPositionY = 0.5f;
   
    public float dPaddleSize = 1.6f; //size of the normal paddle
    public float dLargePaddleSize = 2.75f; //size of the large paddle
   
    public float mod = 750;
    	
    /// <summary>
    /// Balls currently held on the paddle; each entry's Position is the ball's x offset from the
    /// paddle centre.
    /// </summary>
    public List<AttachedBall> attachedBalls = new List<AttachedBall>();
    /// <summary>
    /// One entry object that SpawnBall refills and adds each time, so its offset is reset to 0 on
    /// every spawn and level load.
    /// </summary>
    private AttachedBall attachedBall = new AttachedBall();
    
    private bool bIsStickyPaddle = false, bIsLargePaddle = false;
    /// <summary>
    /// Latest size asked of GrowPaddle; a running C_GrowPaddle stops once this no longer equals its
    /// own target, so only the newest request keeps resizing.
    /// </summary>
    private float dTargetSize;
    
    public AudioClip[] soundEffects;
    
    public LevelManagerScript LM;
	
	public Sprite normal;
	public Sprite laser;
	public Sprite lightning;

    // Use this for initialization
    protected virtual void Start()
    {
        audio.volume = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
        // The reticle is placed 4 units below the paddle and parented to it so it follows the
        // paddle's movement.
        GameObject ret = (GameObject)Instantiate(reticle, new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - 4, this.gameObject.transform.position.z), this.gameObject.transform.rotation);
        ret.gameObject.transform.parent = gameObject.transform;

        DontDestroyOnLoad(this.gameObject);

        // A ball is spawned only when no object named "ball" exists, so a ball already in the
        // scene is not doubled.
        if (!GameObject.Find("ball"))
            SpawnBall();
    }

    //This function is called when a new level is loaded
    public void OnLevelWasLoaded()
    {
        //reset ball and ball controls
        numBalls = 0;
        // Held entries from the previous level are dropped so FixedUpdate and LaunchBall stop
        // acting on them.
        attachedBalls.Clear();
        attachedBall.SetPosition(0);
        if (!GameObject.Find("ball"))
            SpawnBall();
    }

    public void PlaySoundEffect(int index)
    {
        // Plays unless PlayerPrefs "pSoundIsMuted" is 1; a missing key reads as 0, which means
        // sound is on.
        if (PlayerPrefs.GetInt("pSoundIsMuted", 0) != 1)
        {
            audio.loop = false;
            // Every effect shares one AudioSource, so a new effect cuts off one still playing;
            // index must lie within soundEffects.
            audio.clip = this.soundEffects[index];
            audio.Play();
        }
    }
	
    // Update is called once per frame
	void Update () {
		// While the game is paused (timeScale 0), launch input is ignored entirely.
		if (Time.timeScale == 0)
			return;
		// With balls held, the launch button frees them, and LM.PressedActionKey still receives
		// the same press below.
		if (attachedBalls.Count > 0 && Input.GetButtonDown("LaunchBall"))
			LaunchBall ();
		
		if (Input.GetButtonDown ("LaunchBall"))
		{
			LM.PressedActionKey();
		}
	}

	/// <summary>
	/// Time.deltaTime inside FixedUpdate returns the fixed step, so at full axis input the paddle
	/// moves paddleSpeed units per second.
	/// </summary>
	protected virtual void FixedUpdate () {
        //Move user character
		transform.Translate (paddleSpeed * Time.deltaTime * Input.GetAxis("Horizontal"), 0, 0);   
		
		//constrain player position to level boundaries
		if (this.transform.position.x > dScreenWidth)
		{
			this.transform.position = new Vector2(dScreenWidth, this.transform.position.y);
		}
		
		if (this.transform.position.x < -dScreenWidth)
		{
			this.transform.position = new Vector2(-dScreenWidth, this.transform.position.y);
		}
		// After the paddle is clamped, each held ball is placed at paddle x plus its offset.
		foreach (AttachedBall ball in attachedBalls)
		{
            //the next two blocks keep the ball anchored to the paddle even as the paddle goes off the boundary of the level
            if (ball.Ball != null)
            {
                if (ball.Ball)
				{
					// A ball pushed past the right wall is pinned there and its offset is
					// recomputed from the wall; for example, wall 10.5 and paddle 10.0 give offset
					// 0.5, and later launches use that offset.
					if (ball.Ball.transform.position.x > dScreenWidth)
						{
							ball.Ball.transform.position = new Vector2(dScreenWidth, ball.Ball.transform.position.y);
							ball.SetPosition(dScreenWidth - this.transform.position.x);
							continue;
						}
				}
				if (ball.Ball)
				{
					if (ball.Ball.transform.position.x < -dScreenWidth)
						{
							ball.Ball.transform.position = new Vector2(-dScreenWidth, ball.Ball.transform.position.y);
							// Mirror of the right-wall case: with the paddle at -10.2, the pinned
							// offset becomes -10.5 - (-10.2) = -0.3.
							ball.SetPosition(-dScreenWidth - this.transform.position.x);
							continue;
						}
				}
                    // Normal case: the ball follows the paddle at its stored offset and keeps its
                    // own y.
                    ball.Ball.transform.position = new Vector2(this.transform.position.x + ball.Position, ball.Ball.transform.position.y);
            }
        }
	}

    /// <summary>
    /// Maps each ball's offset linearly to an angle, from 180 at minus half the paddle size,
    /// through 90 (straight up) at the centre, to 0 at plus half, then clamps it to [5, 175]. For
    /// example, on the normal paddle (half-size 0.8) an offset of 0.4 gives 0.4 * -112.5 + 90 = 45
    /// degrees.
    /// </summary>
    public void LaunchBall()
    {
        foreach (AttachedBall ball in attachedBalls)
        {
            float maxSize = bIsLargePaddle ? dLargePaddleSize / 2 : dPaddleSize / 2;
            if (ball.Ball != null)
            {
                float angle = 90.0f;
                angle = ball.GetPosition() * (-90 / maxSize) + 90;  //this calculation keeps ball angles in range [5, 175]
                if (angle > 175.0f)
                    angle = 175.0f;
                else if (angle < 5.0f)
                    angle = 5.0f;

                // The body is made non-kinematic before the force is added, or it would not
                // respond; the force always has magnitude 10, split by the angle's cosine and
                // sine.
                ball.Ball.rigidbody2D.isKinematic = false;
                ball.Ball.rigidbody2D.AddForce(new Vector2(Mathf.Cos(Mathf.PI * angle / 180.0f) * 10, Mathf.Sin(Mathf.PI * angle / 180.0f) * 10));
                ball.Ball = null;
            }
        }
        // The list is emptied after every launch, so a second press launches nothing until balls
        // are held again.
        attachedBalls.Clear();
    }

    /// <summary>
    /// Launches every held ball at one given angle, clamped to [1, 179], after first snapping each
    /// ball to the paddle position plus its offset, dBallPositionY above.
    /// </summary>
    public void LaunchBall(float launchAngle)
    {
        float angle = launchAngle;
        foreach (AttachedBall ball in attachedBalls)
        {
            if (ball.Ball != null)
            {
                if (angle > 179)
                    angle = 179;
                else if (angle < 1)
                    angle = 1;
                Rigidbody2D rb = ball.Ball.rigidbody2D;
                rb.transform.position = transform.position + new Vector3(ball.Position, dBallPositionY, 0);
                ball.Ball.rigidbody2D.isKinematic = false;
                ball.Ball.rigidbody2D.AddForce(new Vector2(Mathf.Cos(Mathf.PI * angle / 180.0f) * 10, Mathf.Sin(Mathf.PI * angle / 180.0f) * 10));
                ball.Ball = null;
            }
        }
        attachedBalls.Clear();
    }

    /// <summary>
    /// Sticky mode changes only how OnTriggerEnter2D handles ball contacts.
    /// </summary>
    public void StickyPaddleStart()
    {
        bIsStickyPaddle = true;
    }
    public void StickyPaddleEnd()
    {
        bIsStickyPaddle = false;
    }

    public void SpawnBall()
    {
        if (ballPrefab == null) //a missing ball prefab reference is reported here
        {
            Debug.Log("YOU forgot to connect ball prefab to paddle");
            return;
        }
        // The new ball starts at x 0 at the configured paddle height, not at the paddle's current
        // x; FixedUpdate moves it to the paddle on the next physics step.
        attachedBall.SetPosition(0);
        attachedBall.Ball = (GameObject)Instantiate(ballPrefab);
        attachedBall.Ball.transform.position = new Vector2(0, dPaddlePositionY + dBallPositionY);
        attachedBall.Ball.name = "ball";
        attachedBalls.Add(attachedBall);
		numBalls++;
	}

    void OnTriggerEnter2D(Collider2D other) {	
		if (bIsStickyPaddle)
		{
            // Colliders not tagged "ball" are ignored in both modes.
            if (other.tag.Equals("ball"))
            {
                float contactPosition = other.transform.position.x - this.gameObject.transform.position.x;  //this finds the position that the ball hits the paddle

                AttachedBall TempAttachedBall = new AttachedBall();

                // The ball is made kinematic, recorded with its contact offset and lifted to the
                // configured ball height, so FixedUpdate carries it until it is launched.
                other.gameObject.rigidbody2D.isKinematic = true;
                TempAttachedBall.Ball = other.gameObject;
                TempAttachedBall.SetPosition(contactPosition);
                attachedBalls.Add(TempAttachedBall);
                TempAttachedBall.Ball.rigidbody2D.transform.position = new Vector2(TempAttachedBall.Ball.rigidbody2D.transform.position.x, dPaddlePositionY + dBallPositionY);
            }
		}
		else
		{
			if (other.tag.Equals("ball"))
			{
				float contactPosition = other.transform.position.x - this.gameObject.transform.position.x;  //this finds the position that the ball hits the paddle
            	Vector2 ballVel = other.rigidbody2D.velocity;  //this finds the ball's current velocity
				// Rebound x velocity is 12 times the contact offset, halved on the large paddle,
				// and y is made non-negative; an offset of 0.5 gives x 6 on the normal paddle and
				// 3 on the large one.
				if (!bIsLargePaddle)
                	other.rigidbody2D.velocity = new Vector2(contactPosition * 12, Mathf.Abs(ballVel.y));
				else
                	other.rigidbody2D.velocity = new Vector2(contactPosition * 12 * .5f, Mathf.Abs(ballVel.y));
			}			
		}
	}

    //this spawns extra balls on the screen when powerup for extra balls is touched
    public void SpawnExtraBalls(int number, int mode)
    {
        // No extra balls are spawned once numBalls reaches 500.
        if (numBalls < 500)
        {
            // Mode 2 creates one held ball at offset 0 plus `number` more, all kinematic and added
            // to attachedBalls.
            if (mode == 2)
            {   //     sticky balls on paddle
                float contactPosition = 0;
                // Spacing is roughly the paddle size divided by number; for example, the normal
                // paddle with number 3 gives (1.6 - 0.07) / 3 = 0.51.
                float dPosIncrement = bIsLargePaddle ? (dLargePaddleSize - .1f) / number : (dPaddleSize - .07f) / number;// this is increment for the sticky balls
                //first extra ball
                numBalls++;
                GameObject ExtraBall = (GameObject)Instantiate(ballPrefab);
                ExtraBall.transform.position = ExtraBall.transform.position + new Vector3(0, dPaddlePositionY + dBallPositionY, 0);
                AttachedBall TempAttachedBall = new AttachedBall();
                TempAttachedBall.SetPosition(0.0f);
                TempAttachedBall.Ball = ExtraBall;
                TempAttachedBall.Ball.rigidbody2D.isKinematic = true;
                TempAttachedBall.Ball.name = "ball";
                attachedBalls.Add(TempAttachedBall);

                // Offsets alternate sides and widen: 0 becomes -d, then +d, then -(d + d) = -2d,
                // then +2d, and so on.
                for (int i = 0; i < number; i++)
                {
                    if (contactPosition > 0)
                    {
                        contactPosition = 0 - (contactPosition + dPosIncrement);
                    }
                    else if (contactPosition < 0)
                    {
                        contactPosition = 0 - contactPosition;
                    }
                    else contactPosition = -dPosIncrement;
                    numBalls++;
                    ExtraBall = (GameObject)Instantiate(ballPrefab);
                    ExtraBall.transform.position = ExtraBall.transform.position + new Vector3(0, dPaddlePositionY + dBallPositionY, 0);
                    TempAttachedBall = new AttachedBall();
                    TempAttachedBall.SetPosition(contactPosition);
                    TempAttachedBall.Ball = ExtraBall;
                    TempAttachedBall.Ball.rigidbody2D.isKinematic = true;
                    TempAttachedBall.Ball.name = "ball";
                    attachedBalls.Add(TempAttachedBall);
                }
            }
            else //dropping balls instead
            {
                // Modes 0 and 1 need an object named "ball"; its velocity and position seed the
                // new balls, and it is destroyed afterwards with numBalls reduced by one.
                GameObject BallOrignal = GameObject.Find("ball");
                Vector2 ballVelocity = BallOrignal.rigidbody2D.velocity;
                Vector2 ballPosition = BallOrignal.transform.position;
                if (mode == 0)  //spin balls
                {
                    int i;
                    // Mode 0 fires `number` free balls evenly around a circle from the old ball's
                    // position, starting at 360/number degrees; number 4 gives 90, 180, 270 and
                    // 360.
                    float dAngle = 360.0f / number;
                    float dAngleState = 360.0f / number;  //angle step added after each ball
                    for (i = number; i > 0; i--)
                    {
                        numBalls++;
                        GameObject ExtraBall = (GameObject)Instantiate(ballPrefab, ballPosition, Quaternion.identity);
                        // These entries are never added to attachedBalls, so the balls fly free
                        // and are not held.
                        AttachedBall TempAttachedBall = new AttachedBall();
                        TempAttachedBall.SetPosition(0.0f);
                        TempAttachedBall.Ball = ExtraBall;
                        TempAttachedBall.Ball.name = "ball";
                        TempAttachedBall.Ball.rigidbody2D.isKinematic = false;
                        TempAttachedBall.Ball.rigidbody2D.AddForce(new Vector2(Mathf.Cos(Mathf.PI * dAngle / 180.0f) * 10, Mathf.Sin(Mathf.PI * dAngle / 180.0f) * 10));
                        dAngle += dAngleState;
                    }
                }
                else if (mode == 1) //drop from orign ball
                {
                    // Spawning moves into a coroutine whose first ball comes after a 0.03 s wait,
                    // so the Destroy below runs before any of these balls appear; they use the
                    // copied position and velocity.
                    StartCoroutine(delayedBallSpawn(ballVelocity, ballPosition, number));
                }
                else
                {
                    Debug.LogError("invalid mode " + mode);
                }
                // Runs for an invalid mode as well, after the error is logged.
                Destroy(BallOrignal);
                numBalls -= 1;
            }
        }
    }
	
	//this has the code for the paddle growing when the grow paddle powerup is touched
    public void GrowPaddle(float size)
    {
		// Set before the coroutine starts so any older resize coroutine sees a new target and
		// stops.
		dTargetSize = size;
		StartCoroutine(C_GrowPaddle(size, .7f));
		// Only a size above dPaddleSize counts as large; an equal or smaller size clears the flag.
		if(size == dPaddleSize)
		{
			bIsLargePaddle = false;
		}
		else if(size > dPaddleSize)
		{
			bIsLargePaddle = true;
		}
		else
		{
			bIsLargePaddle = false;
		}
	}
	/// <summary>
	/// Steps localScale.x by 0.1 about every 0.01 s until it passes the target, so it can overshoot
	/// by under 0.1; growing from 1.6 to 2.75 ends near 2.8.
	/// </summary>
	IEnumerator C_GrowPaddle(float growSize, float delay) {
		if (gameObject.transform.localScale.x < growSize ){  //grow paddle
			while(gameObject.transform.localScale.x < growSize ) {
				yield return StartCoroutine(Delay(.01f));
				// Stops as soon as a newer GrowPaddle call has changed dTargetSize.
				if (growSize != dTargetSize) yield break;
				gameObject.transform.localScale += new Vector3(.1f, 0, 0);
			}
		}
		else if(gameObject.transform.localScale.x  > growSize ) {  //shrink paddle
			while(gameObject.transform.localScale.x  > growSize ) {
				yield return StartCoroutine(Delay(.01f));
				if (growSize != dTargetSize) yield break;
				gameObject.transform.localScale += new Vector3(-.1f, 0, 0);
			}
		}
	}
	
    // enumerator function to delay ball spawn in dropping balls mode
    IEnumerator delayedBallSpawn(Vector2 ballVelocity, Vector2 ballPosition, int number)
    {
        int i;
        // Spawns up to `number` balls 0.03 s apart at the saved position, each pushed with the
        // saved velocity as a force; an iteration with no object named "KillZone" only waits a
        // frame and spawns nothing.
        for (i = number; i > 0; i--)
        {
            if (GameObject.Find("KillZone"))
            {
                yield return StartCoroutine(Delay(0.03f));
                numBalls++;
                GameObject ExtraBall = (GameObject)Instantiate(ballPrefab, ballPosition, Quaternion.identity);
                AttachedBall TempAttachedBall = new AttachedBall();
                TempAttachedBall.SetPosition(0.0f);
                TempAttachedBall.Ball = ExtraBall;
                TempAttachedBall.Ball.name = "ball";
                TempAttachedBall.Ball.rigidbody2D.isKinematic = false;
                TempAttachedBall.Ball.rigidbody2D.AddForce(ballVelocity);
            }
            else
            {
                yield return false;
            }
        }
    }

    IEnumerator Delay(float waitTime) {   
		yield return new WaitForSeconds(waitTime);
	}
	
	public void ChangeToGunPaddle()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = laser;

        if (GameObject.Find("paddleLightning"))
            Destroy(GameObject.Find("paddleLightning"));
	}
    public void ChangeToLightningGunPaddle()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = lightning;

        GameObject temp;
        // Both branches place the effect 0.15 below the paddle; on the large paddle its x scale is
        // also stretched to 1.25.
        if (bIsLargePaddle)
        {
            temp = (GameObject)Instantiate(paddleLightning, new Vector3(transform.position.x, transform.position.y - .15f, 0), transform.rotation);
            temp.transform.localScale = new Vector2(1.25f, temp.transform.localScale.y);
        }
        else
        {
            temp = (GameObject)Instantiate(paddleLightning, new Vector3(transform.position.x, transform.position.y - .15f, 0), transform.rotation);
        }

        // Parented so it follows the paddle, and named so that ChangeToGunPaddle and
        // ChangeToNormalPaddle can find it and destroy it.
        temp.transform.parent = gameObject.transform;

        // When sound is muted, the effect's own AudioSource is silenced as well.
        if (PlayerPrefs.GetInt("pSoundIsMuted", 0) == 1)
            temp.GetComponent<AudioSource>().volume = 0;

            temp.name = "paddleLightning";
    }
	public void ChangeToNormalPaddle()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite = normal;

        if (GameObject.Find("paddleLightning"))
            Destroy(GameObject.Find("paddleLightning"));
	}
}
