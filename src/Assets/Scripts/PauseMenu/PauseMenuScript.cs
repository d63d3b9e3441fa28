/*
 * Pause menu controller in which each Pressed handler acts only while bButtonsEnabled is true.
 * Opening the help page or the quit prompt clears that flag, so the menu ignores clicks until that
 * overlay calls EnableButtons. On start, the sound and music buttons get their disabled art when
 * the level or music manager reports muting. The two toggles flip those manager flags, swap the
 * textures and call the managers' mute or unmute methods.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
    GameManagerScript gameManagerScript;
    MusicManagerScript MM;
    LevelManagerScript LM;
    public GameObject GUI_HelpPage;
    /// <summary>
    /// Cleared while a help page or quit prompt is open; HelpPageScript and QuitPromptScript call
    /// EnableButtons to restore it.
    /// </summary>
    bool bButtonsEnabled = true;
    public GameObject soundButton;
    public GameObject musicButton;
    public Texture2D soundEnabled;
    public Texture2D soundDisabled;
    public Texture2D musicEnabled;
    public Texture2D musicDisabled;
    public GameObject QuitPrompt;

	// Use this for initialization
	void Start () {
        LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>();
        // Only the muted case changes the texture; an unmuted button keeps the texture assigned in
        // the scene.
        if (LM.bSoundIsMuted)
        {
            LM.bSoundIsMuted = true;
            soundButton.guiTexture.texture = soundDisabled;
        }
        else { LM.bSoundIsMuted = false; }
        MM = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerScript>();
        if (MM.bMusicIsMuted)
        {
            MM.bMusicIsMuted = true;
            musicButton.guiTexture.texture = musicDisabled;
        }
        else { MM.bMusicIsMuted = false; }

        gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    }
	
    public void DisableButtons() {bButtonsEnabled = false;}
    public void EnableButtons() {bButtonsEnabled = true;}

    public void PressedResume()
    {
        if (bButtonsEnabled){
            gameManagerScript.ResumeGame();
        }
    }

    public void PressedMainMenu()
    {
        if (bButtonsEnabled){
            gameManagerScript.ReturnToMainMenu();
        }
    }

    public void PressedReset()
    {
        if (bButtonsEnabled){
            GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>().ResetBalls();
        }
    }

    public void PressedLevelSelect()
    {
        if (bButtonsEnabled){
            gameManagerScript.ReturnToStageSelect();
        }
    }

    public void PressedHelp()
    {
        if (bButtonsEnabled){
            bButtonsEnabled = false;
            // Renamed to drop the "(Clone)" suffix that Instantiate adds.
            GameObject GHP = (GameObject)GameObject.Instantiate(GUI_HelpPage);
            GHP.name = "GUI_HelpPage";
        }
    }

    public void PressedMusic()
    {
        if (bButtonsEnabled){
            // The music manager is looked up again on each press rather than reusing the reference
            // from Start.
            MM = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManagerScript>();
            if(MM.bMusicIsMuted){
                Debug.LogError("unmute");
                MM.bMusicIsMuted = false;
                musicButton.guiTexture.texture = musicEnabled;
                MM.UnMuteMusic();
            }
            else{
                Debug.LogError("mute");
                MM.bMusicIsMuted = true;
                musicButton.guiTexture.texture = musicDisabled;
                MM.MuteMusic();
            }
        }
    }

    public void PressedSound()
    {
        if (bButtonsEnabled){
            LM = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>();
            if (LM.bSoundIsMuted)
            {
                Debug.LogError("unmuteSound");
                LM.bSoundIsMuted = false;
                soundButton.guiTexture.texture = soundEnabled;
                LM.UnMuteSound();
            }
            else
            {
                Debug.LogError("muteSound");
                LM.bSoundIsMuted = true;
                soundButton.guiTexture.texture = soundDisabled;
                LM.MuteSound();
            }
        }
    }

    public void PressedSaveQuit()
    {
        if (bButtonsEnabled)
        {
            bButtonsEnabled = false;
            // Renamed because Instantiate appends "(Clone)", and QuitPromptScript.PressedNo finds
            // the prompt by the exact name QuitPrompt to destroy it.
            GameObject qp = (GameObject)GameObject.Instantiate(QuitPrompt);
            qp.name = "QuitPrompt";
        }
    }
}
