/*
 * Implements a brick that takes three hits: each hit plays a chip sound and shows a more damaged
 * sprite, and the last hit tries a power-up, plays the break sound and destroys the brick.
 */
using UnityEngine;
using System.Collections;

public class GoldBrickScript : BrickScript {
	
	public Sprite gold1;
	public Sprite gold2;
	public Sprite gold3;
	public AudioClip goldChip;
	public AudioClip goldBreak;
	
	void Awake()
	{
		audio.volume = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
	}

	public override void OnBrickWasHit() {
		// The unhit flag is cleared while a hit is processed and set again at the end.
		if (unhit) {
			unhit = false;
			hitPoints--;
			// With hitPoints starting at 3, the first hit shows gold2, the second shows gold3 and
			// the third breaks the brick.
			if(hitPoints <= 0) {
					TryPowerUp();
					StartCoroutine(L_PlaySound(goldBreak));
					Die();
			} else if(hitPoints == 2) {
							StartCoroutine(L_PlaySound(goldChip));
							gameObject.GetComponent<SpriteRenderer>().sprite = gold2;
			             }
			else if(hitPoints == 1) {
							StartCoroutine(L_PlaySound(goldChip));
							gameObject.GetComponent<SpriteRenderer>().sprite = gold3;
				            }
			unhit = true;
		}
	}

	IEnumerator L_PlaySound(AudioClip clip)
	{
		if (PlayerPrefs.GetInt ("pSoundIsMuted", 0) != 1) {
			// A separate DynamicAudio object plays the clip at the brick's position and is
			// destroyed after the clip's length.
			GameObject source = (GameObject)Instantiate (DynamicAudio, gameObject.transform.position, gameObject.transform.rotation);
			source.audio.clip = clip;
			source.audio.Play ();
			yield return new WaitForSeconds (source.audio.clip.length);
			Destroy (source);
		}
	}
}
