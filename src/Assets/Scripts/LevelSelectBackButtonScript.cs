/*
 * Back button that sizes its GUITexture to 1/7.8 of screen width and 1/13.86 of height, centred.
 * On click it asks the level select script to go back.
 */
using UnityEngine;

public class LevelSelectBackButtonScript : MonoBehaviour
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
		
		float bwM = sw/7.8f;
		float bhM = sh/13.86f;

		myGUITexture.pixelInset = new Rect(-bwM/2, -bhM/2,bwM,bhM);
	}

	void OnMouseDown()
    {
        levelSelectScript.PressedBack();
	}
}
