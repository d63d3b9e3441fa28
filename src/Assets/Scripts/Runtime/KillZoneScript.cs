using UnityEngine;

public class KillZoneScript : MonoBehaviour {

	void Awake() {
		
	}

	void Start() {
		audio.volume = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
	}

	void Update () {
		
	}

	public void DestroyKillZone() {
		Destroy (gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		PowerUpScript powerUp = other.GetComponent<PowerUpScript> ();
		BallScript ball = other.GetComponent<BallScript> ();
		
		// Ball wins if an object has both components.
		if (ball) {
			ball.Die ();			// Destoy ball if it hits the kill zone
			// Missing key reads as 0, so sound plays unless muted is exactly 1.
			if (PlayerPrefs.GetInt ("pSoundIsMuted", 0) != 1) {
				audio.Play ();
			}
		} else if (powerUp) {
			powerUp.Die ();			// Destroy power up if it hits the kill zone
		}
		
	}
		
	}
