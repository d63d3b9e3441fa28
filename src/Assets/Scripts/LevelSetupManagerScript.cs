/*
 * Places itself at the paddle prefab's set height, then makes sure the scene has a game manager,
 * touch pad, music manager, paddle and level manager. Only those not found by name are made from
 * prefabs. Each new object is renamed to the exact name searched for, so later lookups reuse it
 * instead of making a duplicate.
 */
using UnityEngine;

public class LevelSetupManagerScript : MonoBehaviour {
	public GameObject paddlePrefab;
	public GameObject levelManagerPrefab;
	public GameObject MusicManagerPrefab;
	public GameObject TouchPadPrefab;
	public GameObject GameManagerPrefab;
	
	private GameObject MusicManager;
	private GameObject paddle;  //king pin
	private GameObject KillZone;
	private GameObject LevelManager;
	private GameObject TouchPad;
	private GameObject GameManager;


	void Start () {
		PaddleScript paddleScript = paddlePrefab.GetComponent<PaddleScript>();
		// This must happen first because the paddle is spawned at this object's position and
		// rotation.
		gameObject.transform.position = new Vector3(0,paddleScript.dPaddlePositionY,0);
		InitGameObjects ();
	}
	
	
	private void InitGameObjects()  {
		//prevent multiple objects of the same time by checking if exist first
		MusicManager = GameObject.Find("MusicManager");
		paddle = GameObject.Find("paddle");
		KillZone = GameObject.Find("KillZone");
		LevelManager = GameObject.Find("LevelManager");
		TouchPad = GameObject.Find("TouchPad");
		GameManager = GameObject.Find("GameManager");
		
		if(!GameManager)  {  GameManager = (GameObject)Instantiate(GameManagerPrefab); GameManager.name = "GameManager"; }
		// No touch pad is made while the game manager reports MainMenu as the current level. The
		// game manager is created just above, so this lookup finds it.
		if(!TouchPad && !GameObject.Find("GameManager").GetComponent<GameManagerScript>().GetCurrentLevel().Equals("MainMenu"))  { 
			TouchPad = (GameObject)Instantiate(TouchPadPrefab); TouchPad.name = "TouchPad";}
		if(!KillZone)  { Debug.LogError("LEVEL MUST HAVE A KILLZONE"); }
		
		//create the rest of them
		if(!MusicManager)  { MusicManager = (GameObject)Instantiate(MusicManagerPrefab); MusicManager.name = "MusicManager"; }
		if(!paddle)  {  paddle = (GameObject)Instantiate(paddlePrefab,transform.position,transform.rotation); 
							paddle.name = "paddle"; }
		if(!LevelManager)  { LevelManager = (GameObject)Instantiate(levelManagerPrefab); LevelManager.name = "LevelManager"; }
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
