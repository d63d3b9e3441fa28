/*
 * Runs the stage's section and level picker. Taps on GUI-layer colliders are routed by object name
 * to pick a section, pick a level, play, or go back. Button art and medals come from PlayerPrefs
 * keys built from the current stage, section and level, such as "unlocked1-08" or "1-08GoldMedal".
 * The steps field records which view is showing so the back button knows where to return, and
 * Animator triggers drive the screen transitions. Picking a level stores it and shows its picture,
 * and LoadSelectedLevel later hands it to the game manager.
 */
using UnityEngine;

public class LevelSelectScript : MonoBehaviour
{
    GameManagerScript gameManagerScript;
    StageSelectScript stageSelectScript;

    public GameObject[] levelButtons;
    public GameObject[] levelMedals;
    public Sprite[] s_levelButtons = new Sprite[5];
    public Sprite[] s_lockedLevelButtons = new Sprite[5];
    public GameObject[] stageButtons;
    public Sprite[] s_stageButtons = new Sprite[3];
    public Sprite[] s_lockedStageButtons = new Sprite[3];
    /// <summary>
    /// Indexed as 15 per stage plus the level number minus one; see PressedLevel.
    /// </summary>
    public Texture2D[] levelPictures = new Texture2D[30];
    public GameObject windowPicture;
    public Texture2D noSelectionTexture;
    /// <summary>
    /// Full level id such as "1-08", set by PressedLevel and read by the play button and
    /// LoadSelectedLevel.
    /// </summary>
    string selectedLevel;
    public GameObject L_Banner;
    public Sprite[] stages = new Sprite[3];
    /// <summary>
    /// Indexed by medal rank: 0 no medal, 1 bronze, 2 silver, 3 gold.
    /// </summary>
    public Sprite[] s_Medals = new Sprite[4];
    public Sprite s_nullSprite;
    int ind;
    
    float duration;
    float startTime;
    /// <summary>
    /// View state for the back button: -1 after ReturnToLevelSelect or after leaving for stage
    /// select, 0 while the section list shows, 1 while a level list shows, and 2 briefly while
    /// backing from levels to sections.
    /// </summary>
    int steps = -1;

    /// <summary>
    /// Transform under the pointer at press time, or this object's own transform when the ray hits
    /// nothing, so the release still has a name to switch on.
    /// </summary>
    Transform thing;
    LayerMask mask;

	// Use this for initialization
	void Start () {
        windowPicture.renderer.material.SetTexture("_MainTex",noSelectionTexture);
        stageSelectScript = GameObject.Find("GUI_StageSelect").GetComponent<StageSelectScript>();
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        SetBanner();
	}

    void SetBanner()
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        string s = gameManagerScript.GetCurrentStage();
        // Stage strings are 1-based, so stage "2" selects stages[1].
        L_Banner.GetComponent<SpriteRenderer>().sprite = stages[int.Parse(s)-1];
    }
    
	// Update is called once per frame
	void Update () {
        if (
        Input.GetMouseButtonDown(0))
        {
            // Casts a 0.5-unit ray to the right from the world-space press point, hitting only
            // colliders on the GUI layer.
            Vector2 rayPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mask = 1 << LayerMask.NameToLayer("GUI");
            RaycastHit2D hit = Physics2D.Raycast(rayPos, Vector2.right, .5f,mask);
            if (hit.collider != null)
            {
                startTime = Time.time;
                thing = hit.collider.transform;
            }
            else
            {
                startTime = Time.time;
                thing = transform;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A press counts as a tap only if it is released within 3 seconds; duration is cleared
            // at the end of every frame.
            duration = Time.time - startTime;

            //tap
            if (duration < 3)
            {
                switch (thing.name)
                {
                    #region case(playbutton)
                    case "PlayButton":
                    // Play proceeds only for a level whose unlocked flag is 1; otherwise the
                    // animator shows the locked notice.
                    if (PlayerPrefs.GetInt("unlocked" + selectedLevel) == 1)
                    {
                        GetComponent<Animator>().SetTrigger("PressedPlay");
                    }
                    else
                    {
                        GetComponent<Animator>().SetTrigger("ShowLocked");
                    }
                    break;
                    #endregion
                    #region case(backbuttonlowerright)
                    case "BackButton":
                    // From the section list (0) or the -1 state, back leaves for stage select and
                    // clears the picture.
                    if (steps == 0 || steps == -1)
                    {
                        steps = -1;
                        GetComponent<Animator>().SetTrigger("PressedBack");
                        GameObject.Find("GUI_StageSelect").GetComponent<StageSelectScript>().SlideInStageSelect();
                        windowPicture.renderer.material.SetTexture("_MainTex", noSelectionTexture);
                    }
                    else if (steps == 1)
                    {
                        // Setting steps to 2 first makes ShowSectionSelect skip its own trigger,
                        // so PressedBack is the only transition; ShowSectionSelect then sets steps
                        // to 0.
                        steps = 2;
                        GetComponent<Animator>().SetTrigger("PressedBack");
                        ShowSectionSelect();
                        windowPicture.renderer.material.SetTexture("_MainTex", noSelectionTexture);
                    }
                    break;
                    #endregion
                    #region case(level1-5)
                    case "Level 1":
                    // Maps the button slot to the level within the stage: section 2, Level 3 gives
                    // 3 + 5 × 1 = 8.
                    int lvl = 1 + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1));
                    PressedLevel(lvl.ToString());
                    break;
                    case "Level 2":
                    lvl = 2 + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1));
                    PressedLevel(lvl.ToString());
                    break;
                    case "Level 3":
                    lvl = 3 + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1));
                    PressedLevel(lvl.ToString());
                    break;
                    case "Level 4":
                    lvl = 4 + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1));
                    PressedLevel(lvl.ToString());
                    break;
                    case "Level 5":
                    lvl = 5 + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1));
                    PressedLevel(lvl.ToString());
                    break;
                    #endregion
                    #region case(stages1-3)
                    case "Stage 1":
                    PressedSection("1");
                    break;
                    case "Stage 2":
                    PressedSection("2");
                    break;
                    case "Stage 3":
                    PressedSection("3");
                    break;
                    #endregion
                    default:
                    break;
                }
            }
        }
        duration = 0;
	}

    public void PressedSection(string sectionName) 
    {
        // The section is stored first because ShowLevelSelect reads it to build the level keys.
        gameManagerScript.SetCurrentSection(sectionName);
        ShowLevelSelect();
    }

    public void PressedLevel(string levelNumber)
    {
        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
        // Builds the id as stage, dash, two-digit level: stage 1 with "8" gives "1-08".
        string lvl = string.Format("{0}-{1}", gameManagerScript.GetCurrentStage(), levelNumber.PadLeft(2, '0'));
        // Lives are reset only for an unlocked level, but the selection is stored either way so
        // the play button can show the locked notice.
        if (PlayerPrefs.GetInt("unlocked" + lvl) == 1)
        {
            gameManagerScript.ResetLives();
            selectedLevel = lvl;
        }
        else
        {
            selectedLevel = lvl;
        }

        //load the picture based on the selected level. 
        int pictureIndex = ((15 * (int.Parse(gameManagerScript.GetCurrentStage()) - 1) + int.Parse(lvl[2] + "" + lvl[3]) - 1));
        windowPicture.renderer.material.SetTexture("_MainTex", levelPictures[pictureIndex]);
    }

    /// <summary>
    /// Relies on PressedLevel having set selectedLevel first.
    /// </summary>
    public void LoadSelectedLevel()
    {
        gameManagerScript.LoadLevel(selectedLevel);
        gameManagerScript.ResetNumBricks();
    }

    public void PressedBack()
    {
        stageSelectScript.SlideInStageSelect();
    }

    public void ShowSectionSelect()
    {
        SetBanner();
        string s2;
        for (int i = 0; i < 3; i++)
        {
            // Checks the first level of each section (01, 06 and 11), so a section button shows
            // unlocked once its first level is.
            s2 = gameManagerScript.GetCurrentStage() + "-" + (1 + (5 * i)).ToString().PadLeft(2, '0');
            if (PlayerPrefs.GetInt("unlocked" + s2) == 1)
            {
                stageButtons[i].GetComponent<SpriteRenderer>().sprite = s_stageButtons[i];
            }
            else
            {
                stageButtons[i].GetComponent<SpriteRenderer>().sprite = s_lockedStageButtons[i];
            }
        }

        // True for any steps value other than 1 or 2, so the trigger fires when arriving from
        // stage select but not when backing out of a level list.
        if (steps != 2 && steps != 1 || steps == -1)
        {
            GetComponent<Animator>().SetTrigger("ShowSectionSelect");
        }
        steps = 0;
    }

    /// <summary>
    /// Refreshes the level buttons and medals like ShowLevelSelect, but fires no animator trigger
    /// and sets steps to -1, so the next back press goes to stage select.
    /// </summary>
    public void ReturnToLevelSelect()
    {
        gameManagerScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
        string lvl;
        for (int i = 1; i < 6; i++)
        {
            lvl = gameManagerScript.GetCurrentStage() + "-" + (i + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1))).ToString().PadLeft(2, '0');
            
            if (PlayerPrefs.GetInt("unlocked" + lvl) == 1)
            {
                levelButtons[i - 1].GetComponent<SpriteRenderer>().sprite = s_levelButtons[i - 1];
            }
            else
            {
                levelButtons[i - 1].GetComponent<SpriteRenderer>().sprite = s_lockedLevelButtons[i - 1];
            }

            // Shows only the best medal earned: gold, then silver, then bronze, else the empty
            // medal sprite.
            if (PlayerPrefs.GetInt(lvl + "GoldMedal") == 1)
            {
                levelMedals[i-1].GetComponent<SpriteRenderer>().sprite = s_Medals[3];
            }
            else if (PlayerPrefs.GetInt(lvl + "SilverMedal") == 1)
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[2];
            }
            else if (PlayerPrefs.GetInt(lvl + "BronzeMedal") == 1)
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[1];
            }
            else
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[0];
            }
        }
        steps = -1;
    }

    public void ShowLevelSelect()
    {

        string lvl;
        for (int i = 1; i < 6; i++)
        {
            lvl = gameManagerScript.GetCurrentStage() + "-" + (i + (5 * (int.Parse(gameManagerScript.GetCurrentSection()) - 1))).ToString().PadLeft(2, '0');
            
            if (PlayerPrefs.GetInt("unlocked" + lvl) == 1)
            {
                levelButtons[i - 1].GetComponent<SpriteRenderer>().sprite = s_levelButtons[i - 1];
            }
            else
            {
                levelButtons[i - 1].GetComponent<SpriteRenderer>().sprite = s_lockedLevelButtons[i - 1];
            }


            if (PlayerPrefs.GetInt(lvl + "GoldMedal") == 1)
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[3];
            }
            else if (PlayerPrefs.GetInt(lvl + "SilverMedal") == 1)
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[2];
            }
            else if (PlayerPrefs.GetInt(lvl + "BronzeMedal") == 1)
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[1];
            }
            else
            {
                levelMedals[i - 1].GetComponent<SpriteRenderer>().sprite = s_Medals[0];
            }
        }

        GetComponent<Animator>().SetTrigger("ShowLevelSelect");
        // With steps at 1, the next back press returns to the section list.
        steps = 1;
    }

    void FadeIn()
    {
    }

    void FadeOut()
    {
    }

    void GetImage(int i)
    {
    }
}
