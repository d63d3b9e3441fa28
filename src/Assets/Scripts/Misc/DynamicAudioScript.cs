/*
 * Sets its AudioSource volume from the GameManager's dSoundVolume at start, then destroys its
 * GameObject five seconds later, whether or not playback has finished.
 */
using UnityEngine;
using System.Collections;

public class DynamicAudioScript : MonoBehaviour
{
	void Start ()
	{
		// This needs an object tagged "GameManager" that has a GameManagerScript.
		audio.volume = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
		
		StartCoroutine(Kill());
	}
	
	
	IEnumerator Kill()
	{
		yield return new WaitForSeconds(5f);
		Destroy(gameObject);
	}
	
	void Update ()
	{
	
	}
}
