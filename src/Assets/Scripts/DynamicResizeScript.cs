/*
 * Sizes a GUITexture button in proportion to the screen, treating buttonWidth and buttonHeight as
 * pixel sizes on a 390 by 693 reference screen.
 */
using UnityEngine;

public class DynamicResizeScript : MonoBehaviour
{
    private GUITexture myGUITexture;
    public float buttonWidth = -1;
    public float buttonHeight = -1;
    private float defaultScreenWidth = 390;
    private float defaultScreenHeight = 693;

    void Awake()
    {
        myGUITexture = gameObject.GetComponent("GUITexture") as GUITexture;
    }
	
    void Start()
    {
        // Unset sizes only log an error, and the sizing below still runs.
        if (buttonWidth == -1 || buttonHeight == -1)
        {
            Debug.LogError("forgot to set button width/height on " + gameObject.name);
        }
        
		float sw = Screen.width;
		float sh = Screen.height;
		
		// Example: buttonWidth 78 gives 390/78 = 5, so a 780-wide screen gets a 156-pixel button,
		// centred by the half-size offsets.
		float sWM = defaultScreenWidth/buttonWidth;
		float sHM = defaultScreenHeight/buttonHeight;
		
		float bwactual = sw/sWM;
		float bhactual = sh/sHM;
		
		myGUITexture.pixelInset = new Rect(-bwactual/2, -bhactual/2,bwactual,bhactual);
    }

    void Update()
    {
    }
}
