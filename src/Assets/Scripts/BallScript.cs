/*
 * Keeps a 2D ball moving within set speeds, pulses its colour once MeltBallStart is called, plays
 * sounds chosen by collision tag unless pSoundIsMuted is 1, and on Die reports a lost life to the
 * GameManager object.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {
	public BrickScript brickScript;
	
	public AudioClip[] soundEffects;

	bool bIsMeltBall = false;
	
	float maxSpeed = 15f;
	float minSpeed = 12f;

	float minVerticalVelocity = 2f;

	Vector3 ballVelocity;


	public Color colorStart = Color.white;
	public Color colorEnd = Color.red;


	void Start () {
	
		audio.volume = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
	
	}
	
	void Update () {
		ballVelocity = rigidbody2D.velocity;

		// A vertical speed under 2 in either direction gets a small push away from zero; exactly
		// zero is pushed downward.
		if(ballVelocity.y< minVerticalVelocity && ballVelocity.y>0){
			gameObject.rigidbody2D.AddForce(new Vector2(0f,0.03f));
		}
		else if(ballVelocity.y> -minVerticalVelocity && ballVelocity.y<=0){
			gameObject.rigidbody2D.AddForce(new Vector2(0f,-0.03f));
		}

		if (bIsMeltBall) {
			// PingPong over a range of 1 makes a full white-to-red-and-back cycle every 2 seconds.
			float lerp = Mathf.PingPong(Time.time, 1) / 1;
			renderer.material.color = Color.Lerp(colorStart, colorEnd, lerp);

		}


		//limit max speed to 15, min to 12
		if(rigidbody2D.velocity.magnitude>0)
		{
			float speed = Vector3.Magnitude(rigidbody2D.velocity);
			if (speed > maxSpeed)
			{
				float brake = speed / maxSpeed;

				rigidbody2D.velocity = rigidbody2D.velocity / brake;

			}
			else if (speed < minSpeed)
			{
				// Here boost is below 1, so dividing speeds the ball up: speed 6 gives boost 0.5
				// and velocity doubles to 12.
				float boost = speed/minSpeed;
				rigidbody2D.velocity = rigidbody2D.velocity / boost;
			}
		}
	}

	void FixedUpdate(){
	}



	void OnCollisionEnter2D (Collision2D other) {
	
		if (other.transform.tag.Equals("wall")) {
			PlaySoundEffect(0);
		}
		else if (other.transform.tag.Equals("metalBrick")) {
			PlaySoundEffect (1);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
			if (other.transform.tag.Equals("paddle"))
			{
				PlaySoundEffect(2);
			}
			else if (other.transform.tag.Equals("KillZone"))
			{
				PlaySoundEffect(1);

			}
	
	}

	void PlaySoundEffect(int index){

		if(PlayerPrefs.GetInt("pSoundIsMuted", 0) != 1){
		// The index must lie within soundEffects; the callers use 0, 1 and 2.
		audio.clip = soundEffects[index];
		audio.Play();
		}

	}

	public void MeltBallStart(){
		bIsMeltBall = true;
	}

	public void Die(){
		Destroy(this.gameObject);
		GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerScript> ().LoseLife();
	}

}
