using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManagerScript : MonoBehaviour {
	public GameObject protectionBarPrefab;
	public GameObject tut_ActionButton;
	public GameObject DynamicAudio;
    public GameObject FlyTextLife;
    public GameObject FlyTextPoint;
	private GameObject bar;
	private bool bBarIsOnScreen = false;
	public AudioClip[] soundEffects;
	private GameManagerScript gameManagerScript;
	private PaddleScript paddleScript;
	private bool bPaddleIsLarge = false;
	private bool bStickyPaddleEnabled = false;
	/// <summary>
	/// Static, so the gun state is shared by every LevelManagerScript instance.
	/// </summary>
	private static bool bHasGun = false;
	private static bool bHasLightningGun = false;
	public bool bSoundIsMuted=false;
	private GameObject Paddle;
	private bool bActionButtonTutorial=false;
	public GameObject Lightning_FX;
	public GameObject Laser_FX;
    public float barTimer = 0.0f;
    public float paddleTimer = 0.0f;


	public Queue currentP = new Queue();
	
	/// <summary>
	/// Timer slots are 0 gun, 1 grow, 2 protection bar and 3 sticky, as ended in Update. HUD icons
	/// use the same indices.
	/// </summary>
	private bool [] bTimerFinished = {true,true,true,true}; //true = power not active or power power expired
	private float [] timer = new float [4]; //time to end of power.
	private float dLaserGunDuration = 5.0f;
	private float dbarDuration = 10.0f;
	private float dGrowDuration = 12.0f;
	private float dStickyDuration = 15.0f;
	
	private bool bDebugMouseEnabled=true;
	
    private float dPowerDurationLowPoint = 5.0f;
								
								
	void Start () {
        audio.volume = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
		bDebugMouseEnabled=false;
		
		
		if(PlayerPrefs.GetInt("pSoundIsMuted",0) ==1)  { bSoundIsMuted = true; }
		
		gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		Init ();
		// The object survives scene loads, and OnLevelWasLoaded calls Init so no power carries
		// over.
		DontDestroyOnLoad(gameObject);
		
		if(!protectionBarPrefab ){ Debug.LogError("you forgot to connect Protection Bar Prefab to LevelManager"); }
		if(PlayerPrefs.GetInt("tut_ActionButton",0) !=1)  {
			bActionButtonTutorial = true;
		}
	}
	
	//initialize the class level variables
	public void Init()  {

		for(int i=0;i < 4;i++)  {
			bTimerFinished[i] = true;
			timer[i]=0.0f;
		}

		//disable any running powers we find
		if(GameObject.Find("paddle"))  {
			paddleScript = GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>();
			GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().StickyPaddleEnd();
			paddleScript.ChangeToNormalPaddle();
		}

		bPaddleIsLarge = false;
		bStickyPaddleEnabled=false;
		bBarIsOnScreen = false;
		bHasLightningGun = false;
		bHasGun = false;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(bDebugMouseEnabled)  {
			if(gameManagerScript.GetBLevelIsActive())  {
				Paddle = GameObject.FindGameObjectWithTag("paddle");
				Vector3 tempPos = Paddle.transform.position;
				tempPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,tempPos.y,tempPos.z);
				Paddle.transform.position = tempPos;
			}
		}


		if(Input.GetMouseButtonDown(0))  {
			if(bDebugMouseEnabled)  {
				if(gameManagerScript.GetBLevelIsActive())  {
					Paddle = GameObject.FindGameObjectWithTag("paddle");
					Paddle.GetComponent<PaddleScript>().LaunchBall();
					PressedActionKey();
				}
			}
		}
		

		
		for(int i=0;i < 4;i++)  {
			if(!bTimerFinished[i])  {
				// Time.deltaTime is zero while timeScale is 0, so power timers stop while the game
				// is paused.
				if(timer[i]> 0)  {
					timer[i]-=1*Time.deltaTime;
				}
				
				// bTimerFinished is set first, so each power's end code runs only once per
				// activation.
				if(timer[i] <= 0)  {
					bTimerFinished[i] = true;
					PowerListScript Hudpower = GameObject.FindGameObjectWithTag("hud").GetComponent<PowerListScript>();
					//end PowerUps here
					switch(i)  {
						case 0:  GunEnd(); 
								 Hudpower.Remove(0);
								 break;
					    case 1:  bPaddleIsLarge=false; GrowPaddleEnd(); PlaySoundEffect(6);  
								 Hudpower.Remove(1); 
								 break;
						case 2:  bBarIsOnScreen = false; ProtectionBarEnd(); PlaySoundEffect(11); 
								 Hudpower.Remove(2); 
								 break;
						case 3:  bStickyPaddleEnabled = false; 
								 GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().StickyPaddleEnd();
								 Hudpower.Remove(3); break;
						default: Debug.LogError("error"); break;	
					}
				}
						
						
			}
		}
		
	}
	
	
	
	//this is to be used to reset the 4 indivuial powerup timers (4 = Limit because there are currently 
	//only 4 power that have durations.
	private void IncrimentTimer(int t,float ammount)  {
		timer[t]+=ammount;
		bTimerFinished[t]=false;
	}
	
	private void SetTimer(int t,float ammount)  {
		timer[t]=ammount;
		bTimerFinished[t]=false;
	}
	
	
	//destroys all balls in the level
	public void ResetBalls()  {
		GameObject[] balls = GameObject.FindGameObjectsWithTag("ball");
		foreach(GameObject obj in balls )  {
			Destroy(obj);
		}
		// Every ball was just destroyed, so the count is forced to zero before one new ball
		// spawns.
		GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().numBalls = 0;  //i know this is sloppy, but its guaranteed accurate.
		GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().SpawnBall();
	}
	
	
	
	public void MuteSound() {
		bSoundIsMuted = true;
		PlayerPrefs.SetInt("pSoundIsMuted", 1);	//this setting is persistent between game volume changes
	} 
	public void UnMuteSound()  {
		bSoundIsMuted = false;
		PlayerPrefs.SetInt("pSoundIsMuted", 0);
	}
	
	void PlaySoundEffect(int index)  {
		// Reads the stored preference rather than bSoundIsMuted.
		if(PlayerPrefs.GetInt("pSoundIsMuted",0) !=1)  {
			audio.clip = soundEffects[index];
			audio.Play ();
		}	
	}
	
	//if we change level
	void OnLevelWasLoaded(int level)  {
		Init ();
	}

	//DO NOT MOFIFY THIS FUNCTION WITHOUT MODIFY PowerListScript.cs!
	//This function is called from the kill zone when a collision is detected.
	public void addQueue(int powerUpID)  {
		gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
		PaddleScript paddleScript = GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>();
		PowerListScript Hudpower = GameObject.FindGameObjectWithTag("hud").GetComponent<PowerListScript>();
		
		switch(powerUpID)  {
			// The timer restarts at full duration on every pickup, but the effect, sound and HUD
			// icon start only if the power is not already active. For example, grow with 4 s left
			// goes back to 12 s.
			case 0: SetTimer(0,dLaserGunDuration);
					if(!bHasGun)  {
						GunStart();
						PlaySoundEffect(0);
						Hudpower.Queue(0);
					}
					break;
			// The upper bound is excluded, so this gives 3 to 14 points.
			case 1: gameManagerScript.AddPoint(Random.Range(3,15));
					break;
			case 2: SetTimer(1,dGrowDuration);
					if(!bPaddleIsLarge)  {
						bPaddleIsLarge=true;
						Hudpower.Queue(1);
						GrowPaddleStart(paddleScript.dLargePaddleSize); 
						PlaySoundEffect(9);
					}
					break;
			case 3: SetTimer(2,dbarDuration);
					if(!bBarIsOnScreen)  {
						bBarIsOnScreen = true;
						Hudpower.Queue(2);
						ProtectionBarStart();
						PlaySoundEffect(3);
					}
					break;
			// Random.Range(0,2) gives 0 or 1.
			case 4:  paddleScript.SpawnExtraBalls(5,Random.Range (0,2)); PlaySoundEffect(10); //5 Balls randcolors
					break;
			case 5:  
                    PlaySoundEffect(1);
                    Transform player = GameObject.Find("paddle").transform;
                    Instantiate(FlyTextLife,player.position,player.rotation);
                    gameManagerScript.AddLife(1);
                    break; //extra life
			case 6: SetTimer(3,dStickyDuration);
					if(!bStickyPaddleEnabled)  {
						bStickyPaddleEnabled = true;
						Hudpower.Queue(3);
						paddleScript.StickyPaddleStart();
					}
					break;
			case 7: paddleScript.SpawnExtraBalls(100,Random.Range(0,3)); PlaySoundEffect(10);  //100 Balls randcolors
					break;
			// The lightning gun has no timer and lasts until it is fired.
			case 8: if(!bHasLightningGun)  {
						bHasLightningGun = true;
						LightningGunStart();}  //lightning gune
					break;
			default: Debug.LogError("error"); break;
		}
	}
	
	void FireGun(Vector3 origin)  {
		// The laser spawns one unit above the paddle.
		GameObject FX = (GameObject)Instantiate(Laser_FX,new Vector3(origin.x,origin.y+1,origin.z),
									Quaternion.identity);
		FX.name = "projectile";
	}
	
	public void ProtectionBarStart()  {
		Instantiate(protectionBarPrefab);
	}
	public void ProtectionBarEnd()  {
		GameObject bar = GameObject.FindGameObjectWithTag("protectionBar");
		if( bar )  { 
			bar.animation.Play("removeBar");
			// Destruction is delayed by the clip length so the removal animation can finish.
			Destroy(bar, bar.animation["removeBar"].length);
		}
	}
	
	public void GrowPaddleStart(float size)  {
		paddleScript = GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>();
		paddleScript.GrowPaddle(size);
	}

	void GrowPaddleEnd()  {
		paddleScript = GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>(); 
		paddleScript.GrowPaddle(paddleScript.dPaddleSize);
	}
	
	//reset quickly, needed after closing menu
	public void ResetPaddle()  {
		bPaddleIsLarge = false;
		paddleScript = GameObject.Find("paddle").GetComponent<PaddleScript>();
		paddleScript.GrowPaddle(paddleScript.dPaddleSize);
	}
	

	//gun is essentially a timed power up.
	//when the power expires you lose the gun.   

	public void GunStart()  {
		if(!bHasGun)  {
		 	bHasGun = true;
			// Picking up the gun replaces a held lightning gun.
			bHasLightningGun = false;
		 	GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().ChangeToGunPaddle();
		 	
		 	if(bActionButtonTutorial)  { Tutorial("ActionButton"); }
		}
		
	}
	
	//sets a tutorial prompt so the user knows how to fire the gun
	private void Tutorial(string tut)  {
		switch(tut)  {
			case "ActionButton": 
				GameObject Prompt = (GameObject)Instantiate(tut_ActionButton);
				Prompt.name="Tutorial";
				bActionButtonTutorial = false;
				PlayerPrefs.SetInt("tut_ActionButton", 1);
				break;
			default:  Debug.LogError("Invalid Tutorial, "+tut); break;	
		}
	}
	
	public void GunEnd()  {
		if(bHasGun)  {
			bHasGun = false;
			// The paddle is swapped back only when no lightning gun is held.
			if(!bHasLightningGun)  {
				GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().ChangeToNormalPaddle();
			}
		}
	}
	
	
	
	//lightning

	//we fire, then set bool to false.
	
	public void LightningGunStart()  {
		// The lightning gun replaces the normal gun. GunEnd then leaves the paddle alone when the
		// gun's timer runs out.
		bHasGun = false;
		GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().ChangeToLightningGunPaddle();
		if(bActionButtonTutorial)  { Tutorial("ActionButton"); }
	}
	
	
	//raycast up from paddle origin.
	//if we hit a breakable brick, kill and keep going
	//if we hit metal or max distance hit, end raycast
	private void FireLightning(Vector2 origin)  {
		
	
		bHasLightningGun = false; //disable after use
		RaycastHit2D[] hit = new RaycastHit2D[50];
		Vector2 startPos = origin;
		Vector2 endPos = origin;
		
		//create layer masks:			strings dont work well, ints do.
		int bricksLayer = 1 << LayerMask.NameToLayer("brick");
		int wallLayer = 1 << LayerMask.NameToLayer("Walls");
		int metalLayer = 1 << LayerMask.NameToLayer("metalBrick");
		int Layers = bricksLayer|wallLayer|metalLayer;
		
		// Physics2D.RaycastAll returns hits nearest first, so the beam breaks every brick up to
		// the first metal brick or wall, within 100 units.
		hit = Physics2D.RaycastAll(origin,Vector2.up,100,Layers); //only use bricks and walls
		foreach(RaycastHit2D col in hit)  {
			//to make sure we pass through green rubber bricks no matter what, we always
			//run through these breakable bricks first.
			//   unfortunately, gun and lightning are unique which requires seperate code :(
			if(col.transform.tag.Equals("brick"))  {  col.transform.GetComponent<BrickScript>().OnBrickWasHit();}
			else if(col.transform.gameObject.name.Equals("bombBrick"))  { col.transform.GetComponent<BombBrickScript2D>().Explode(); }
			
			else if(col.transform.tag.Equals("metalBrick")) { endPos = col.point; break; }
			else if(col.transform.tag.Equals("timerBrick"))  { col.transform.GetComponent<TimerBrickScript>().BlowUp(); }
			else if(col.transform.tag.Equals("wall")) { endPos = col.point; break; }
			
			
			else { endPos = new Vector2(origin.x,16); break; } }
			
		StartCoroutine( PlayLightningSound() );
		
		// With no hits, endPos stays at origin and the beam has zero height.
		float beamHeight = endPos.y - startPos.y;
		// The width is one eighth of the height, so an 8 unit beam is 1 unit wide.
		float beamWidth = beamHeight/8;
		
		
		Vector3 beamDimentions = new Vector3(beamWidth,beamHeight,1);
		// The sprite is centred on its position, so it is placed at the midpoint. For example,
		// origin y 2 and height 8 gives a centre at y 6.
		Vector3 startPoint = new Vector3(startPos.x,startPos.y+(beamHeight/2),0);   //for some reason, the sprite must be scaled then moved not the other way around or it wont match up correctly.
		
		//draw lightning Beam
		GameObject Beam = (GameObject)Instantiate(Lightning_FX,startPoint,Quaternion.identity);
		Beam.transform.localScale = beamDimentions;

		GameObject.FindGameObjectWithTag("paddle").GetComponent<PaddleScript>().ChangeToNormalPaddle();  //lightning gun has a prepower where a beam fires first then switches to a gun.
		bHasLightningGun = false;
	}
	
	
	IEnumerator PlayLightningSound()  {
		if(PlayerPrefs.GetInt("pSoundIsMuted",0) !=1)  {
			GameObject source= (GameObject)Instantiate(DynamicAudio, gameObject.transform.position, gameObject.transform.rotation);
			source.audio.clip = soundEffects[5];  //lightning
			source.audio.Play();
			// The spawned audio object is kept until its clip has finished.
			yield return new WaitForSeconds(source.audio.clip.length);
			Destroy(source);
			
		}
	}
	
	
	public void PressedActionKey()  {
		// Lightning takes precedence over the gun. Its flag is cleared before firing, so each
		// pickup gives one shot.
		if(bHasLightningGun)  {  bHasLightningGun = false;   Vector3 p = GameObject.Find("paddle").transform.position; FireLightning(p); }
		else if(bHasGun) {  Vector3 p = GameObject.Find("paddle").transform.position;  FireGun(p); }
	}
	
	//timer functions
	IEnumerator DelayBar(float waitTime)  {
    	yield return new WaitForSeconds(waitTime);
    	barTimer-= waitTime;
    }
    
	IEnumerator Delay(float waitTime) 	{
    	yield return new WaitForSeconds(waitTime);
    }
}
