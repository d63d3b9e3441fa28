/*
 * Keeps background music on an object that survives scene loads, restores the saved mute setting,
 * and starts track index 2 on Start. Muting sets the volume to zero rather than stopping playback,
 * so a track keeps running silently.
 */
using UnityEngine;

public class MusicManagerScript : MonoBehaviour {
	public static bool bLoopMusic=false;
	public AudioClip[] songs;
	public bool bMusicIsMuted = false;
	
	private float dMusicVolume = .2f;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		
		if(PlayerPrefs.GetInt("pMusicIsMuted",0) ==1)  {
			bMusicIsMuted = true;
			MuteMusic();
		}else  { bMusicIsMuted = false; }
		
		PlayBackgroundMusic(2);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!audio.isPlaying)  {
			AudioEnded();
		}
	
	}
	public void PlayBackgroundMusic(int track)  {
		// Does nothing while a clip is playing, so a requested track never interrupts the current
		// one.
		if(!audio.isPlaying)  {
			audio.clip = songs[track];
			audio.Play();
		}
	}
	public void StopBackgroundMusic()  {
		if(audio.isPlaying)  {
			audio.Stop();
		}
	}
	
	public void PauseAudio()  {
		if(audio.isPlaying)  {
			audio.Pause();
		}
	}
	
	public void MuteMusic()  {
		bMusicIsMuted = true;
		PlayerPrefs.SetInt("pMusicIsMuted", 1);
		audio.volume = 0.0f;
	}
	
	public void UnMuteMusic()  {
		bMusicIsMuted = false;
		PlayerPrefs.SetInt("pMusicIsMuted", 0);
		audio.volume = dMusicVolume;
	}
	
	public void ResumeAudio()  {
		if (!bMusicIsMuted && !audio.isPlaying)  {
			
			audio.Play();
		}
	}
	public void AudioEnded()  {
	
	}
	
	
}
