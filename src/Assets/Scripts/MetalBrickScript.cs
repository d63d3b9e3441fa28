/*
 * Replaces the base brick's Start with an empty one and ignores collisions.
 */
using UnityEngine;

public class MetalBrickScript : BrickScript {

	// Use this for initialization
	protected override void Start () {

	}
	
	void OnCollisionEnter2D (Collision2D col) {
	
	}
	
	void Die()  {
		Debug.Log(string.Empty);
	}
	
	
}
