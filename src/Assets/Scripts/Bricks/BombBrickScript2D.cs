/*
 * Makes a brick that explodes once its hit points run out and then damages the eight bricks around
 * it. OnCollisionEnter2D counts hits and calls Explode, which spawns the explosion prefab, starts
 * the sound coroutine, and probes the eight neighbouring cells with short raycasts on the brick
 * layer. The branch taken depends on the neighbour's GameObject name. A neighbouring bomb is not
 * blown up at once: it is flagged with bWillExpload and queued through its own wait and
 * ChaseTimer. Its Explode then runs 0.15 s later, and that spreads the chain cell by cell. The
 * flag is set before any probing, so a bomb is never queued again once it is exploding.
 */
using UnityEngine;
using System.Collections;

public class BombBrickScript2D : BrickScript
{
	
	//declaring the Raycast and its hit
	private Ray2D ray;
	/// <summary>
	/// One hit record is reused by all eight probes, and each Physics2D.Raycast call overwrites it.
	/// </summary>
	private RaycastHit2D rayHitInfo = new RaycastHit2D();
	
	public GameObject bombExplosion;
	/// <summary>
	/// Becomes true when this bomb starts exploding or is queued by a neighbour; neighbours read it
	/// so the same bomb is not queued twice.
	/// </summary>
	public bool bWillExpload;
	/// <summary>
	/// Static, so one count is shared by every bomb brick; this file only ever increments it.
	/// </summary>
	public static int exploadCount = 0;
	/// <summary>
	/// Horizontal distance from this brick's centre to the centre of the probe points left and
	/// right of it.
	/// </summary>
	private float brickLength = 1f;
	public AudioClip explosionSound;
	
	// Use this for initialization
	void Awake ()
	{
	}



	void OnCollisionEnter2D(Collision2D col)
	{		
		// unhit works as a latch: it is closed here so that only one collision at a time lowers
		// hitPoints.
		if(unhit)
		{		
			unhit = false;
			hitPoints--;

			// Example: with hitPoints 2, the first collision leaves 1 and reopens the latch, and
			// the second leaves 0 and explodes. The latch then stays closed, so later collisions
			// are ignored.
			if(hitPoints <= 0)
			{
				Explode();
			}
			else
			{
				unhit = true;
			}
		}	
	}


	IEnumerator PlaySoundEffect ()
	{
		// Sound plays unless the stored "pSoundIsMuted" value is exactly 1; a missing key reads as
		// 0, which counts as not muted.
		if((PlayerPrefs.GetInt("pSoundIsMuted", 0) != 1))
		{	
		GameObject dynamicAudioObject = (GameObject)Instantiate (DynamicAudio, gameObject.transform.position,
		                                                        gameObject.transform.rotation);
		dynamicAudioObject.audio.clip = explosionSound;
		dynamicAudioObject.audio.Play();
		
		// The spawned audio object lives for the clip's length and is then destroyed here.
		// DynamicAudioScript also removes it after five seconds.
		yield return new WaitForSeconds(dynamicAudioObject.audio.clip.length);
		Destroy(dynamicAudioObject);
		}
	}


	public void Explode()
	{
		bWillExpload = true;
		// Incremented once per Explode call, so every bomb in a chain adds one.
		exploadCount++;
		Instantiate(bombExplosion, transform.position, transform.rotation);
		StartCoroutine(PlaySoundEffect());
		
		Vector2 brickPosition = gameObject.transform.position;
		// Example: for a brick at (3, 2), the left probe point is (2, 2) and the right is (4, 2).
		// The top and bottom points are shifted by dBrickHeight, and the diagonals combine both
		// offsets.
		Vector2 leftRayPosit							= new Vector2((brickPosition.x - brickLength), brickPosition.y);
		Vector2 rightRayPosit							= new Vector2((brickPosition.x + brickLength), brickPosition.y);
		Vector2 topRayPosit								= new Vector2(brickPosition.x, brickPosition.y + dBrickHeight);
		Vector2 bottomRayPosit							= new Vector2(brickPosition.x, brickPosition.y - dBrickHeight);
		Vector2 bottomLeftRayPosit						= new Vector2((brickPosition.x - brickLength), 
		                                             brickPosition.y - dBrickHeight);			// diagonals
		Vector2 bottomRightRayPosit						= new Vector2((brickPosition.x + brickLength),
		                                             brickPosition.y - dBrickHeight);
		Vector2 topLeftRayPosit							= new Vector2((brickPosition.x - brickLength),
		                                             brickPosition.y + dBrickHeight);
		Vector2 topRightRayPosit						= new Vector2((brickPosition.x + brickLength),
		                                             brickPosition.y + dBrickHeight);

		
		int mask;
		// If "brick" is layer 8, the mask is 1 << 8 = 256, so only that one bit is tested.
		mask = (1 << LayerMask.NameToLayer("brick"));		// we are definig a specific layer that we want to check if ray is hitting, other layers are ignored
		
		#region raycast bricks
		// The cast has length 0.1 and starts at the left probe point, so it only reports a brick
		// covering that spot.
		rayHitInfo 										= Physics2D.Raycast(leftRayPosit, leftRayPosit, 0.1f, mask);
		
		// transform is null when the cast found no collider, and then this neighbour is skipped.
		if (rayHitInfo.transform != null)
		{
			// Branches on the exact GameObject name, not the tag: "bombBrick", "metalBrick" and
			// "timerBrick" each get their own handling, and any other name is blown up as a plain
			// brick.
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				// Closing the neighbour's latch right away stops a ball collision from counting
				// against it while it waits to explode.
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				// A bomb that is already exploding or queued, including one earlier in this chain,
				// is left alone. Without this check two bombs could keep queuing each other.
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					// wait is called on the neighbour's own component, so the delay coroutine
					// belongs to that neighbour and its Explode runs 0.15 s later.
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{
				
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				// Timer bricks are set off through TimerBrickScript rather than the BrickScript
				// path.
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		#endregion
		
		
		// Same neighbour handling as the left probe, for the cell one brickLength to the right.
		rayHitInfo 										= Physics2D.Raycast(rightRayPosit, rightRayPosit, 0.1f, mask);
		
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		
		
		// Vertical probes use dBrickHeight instead of brickLength as their offset.
		rayHitInfo 										= Physics2D.Raycast(topRayPosit, topRayPosit,0.1f, mask);			
		
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{
				
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		
		
		rayHitInfo 										= Physics2D.Raycast(bottomRayPosit, bottomRayPosit,0.1f,mask);

		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}

		// The four diagonal probes combine both offsets and follow the same name-based branches.
		rayHitInfo 									= Physics2D.Raycast(topLeftRayPosit, topLeftRayPosit,
		                                                                0.1f, mask);
										
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();
		}

		rayHitInfo 									= Physics2D.Raycast(topRightRayPosit, topRightRayPosit,
		                                                                0.1f, mask);
										
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		
		rayHitInfo 									= Physics2D.Raycast(bottomLeftRayPosit, bottomLeftRayPosit,0.1f,
		                                                                mask);
										
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		

		// This is the last of the eight probes; only after all of them does this brick call Die.
		rayHitInfo 									= Physics2D.Raycast(bottomRightRayPosit,                 
		                                                                bottomRightRayPosit,
		                                                                0.1f, mask);
										
		if (rayHitInfo.transform != null)
		{
			if(((rayHitInfo.transform).gameObject).name == "bombBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().unhit = false;
				
				if(rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload == false)
				{
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().bWillExpload = true;
					rayHitInfo.transform.gameObject.GetComponent<BombBrickScript2D>().wait(0.15f, rayHitInfo);
				}
			}
			else if(((rayHitInfo.transform).gameObject).name == "metalBrick")
			{	
			
			}
			else if(((rayHitInfo.transform).gameObject).name == "timerBrick")
			{
				rayHitInfo.transform.gameObject.GetComponent<TimerBrickScript>().BlowUp();				
			}
			else
			{
				rayHitInfo.transform.gameObject.GetComponent<BrickScript>().BlowUp();	
			}
		}
		// Die runs after every neighbour has been handled, so this brick's position has already
		// been used for all probe points.
		Die();
	}
	
	
	// brickHit.transform.gameObject refers to the 'bomb' brick
	public void wait(float waitTime, RaycastHit2D brickHit)
	{
		if((brickHit.transform.gameObject.GetComponent<BrickScript>().unhit = true) == true)
		{
			brickHit.transform.gameObject.GetComponent<BrickScript>().unhit = false;
			// Called on the queued bomb itself, so ChaseTimer runs on that bomb and calls its own
			// Explode after waitTime.
			StartCoroutine(ChaseTimer(waitTime, brickHit));
		}
		else
		{
			Debug.Log("it has already been hit");
		}
		
	}
	
	
	IEnumerator ChaseTimer(float waitTime, RaycastHit2D brickHit)
	{
		// Explode runs after the delay, which makes a chain go off one step at a time, about 0.15
		// s apart.
		yield return new WaitForSeconds(waitTime);
		Explode();
	}
}
