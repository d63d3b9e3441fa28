/*
 * Level button that sizes its GUITexture to 1/6.5 of screen width and 1/11.55 of height, centred.
 * On click it passes its own object name to the level select script.
 */
using UnityEngine;

public class LevelButtonScript : MonoBehaviour
{
    public LevelSelectScript levelSelectScript;

    private GUITexture myGUITexture;
	// Use this for initialization
	void Awake()
	{
        myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
		
	}

	void Start()
	{
		
		float sh = Screen.height;
		float sw = Screen.width;
		
		float bwM = sw/6.5f;
		float bhM = sh/11.55f;

		myGUITexture.pixelInset = new Rect(-bwM/2, -bhM/2,bwM,bhM);

	}

	void OnMouseDown()
    {
        levelSelectScript.PressedLevel(gameObject.name);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
