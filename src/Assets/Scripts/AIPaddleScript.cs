/*
 * Drives a computer-controlled paddle. It finds or spawns the ball, waits three seconds, and after
 * that launches any attached balls on each physics step. It also pins the paddle's x to the ball's
 * x at its fixed height. Whenever an object named ActionButton exists, it presses the level
 * manager's action key after 1.5 seconds, and bFired keeps those presses from overlapping.
 */
using UnityEngine;
using System.Collections;

public class AIPaddleScript : PaddleScript {

	Vector3 ballPosition;
	GameObject ball;
	GameObject paddle;
	bool bGo;
	bool bFired;
	
	// Use this for initialization
	protected override void Start () {
		// check if ball exists. if not, spawn.
		if (GameObject.Find("ball") == null) {
			SpawnBall();
		}
		ball = GameObject.Find("ball");
		paddle = GameObject.Find("paddle");
		StartCoroutine(Delay(3));
	}
	
	protected override void FixedUpdate () {
		base.FixedUpdate();
		if (attachedBalls.Count == 1 && bGo) {
			LaunchBall(45);
		}
		else if (attachedBalls.Count > 1 && bGo) {
			LaunchBall();
		}
		
		if (ball != null) {
			ballPosition = new Vector3(ball.transform.position.x, dPaddlePositionY, 0);
			paddle.transform.position = ballPosition;
		}
		else {
			// Looks for the ball again on each step while none is held, for example after it is
			// destroyed.
			ball = GameObject.Find("ball");
		}
	}
	
	void Update() {
		GameObject powerupSlot = GameObject.Find("ActionButton");
		if(powerupSlot != null && !bFired) {
			bFired = true;
			StartCoroutine(Fire());
		}
	}
	
	IEnumerator Fire() {
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().PressedActionKey();		
		bFired = false;
	}
	
	IEnumerator Delay(float delay) {
		yield return new WaitForSeconds(delay);
		bGo = true;
	}
}
