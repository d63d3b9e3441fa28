/*
 * Makes a piece of text rise 2 units above where it spawned at 20 units per second for half a
 * second. It then flies at 40 units per second to the fixed point (-4.3, 14.3, 0) and is destroyed
 * when it gets there.
 */
using UnityEngine;
using System.Collections;

public class FlyTextScript : MonoBehaviour
{
	Vector3 pointA;
	Vector3 pointB;
	float floatSpeed = 20f;
	float moveSpeed = 40f;
	bool bFloating;
	bool bMoving;
	
	
	void Start ()
	{
		pointA = new Vector3(transform.position.x, (transform.position.y + 2f), transform.position.z);
		pointB = new Vector3(-4.3f, 14.3f, 0f);
		GetComponent<Animator>().SetTrigger("Awake");
		StartCoroutine(Animate());		
	}
	
	
	void Update ()
	{
		if(bFloating)
		{			
			float step = floatSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position,pointA, step);
		}
		else if(bMoving)
		{
			float step = moveSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position,pointB, step);
		}
		
		// MoveTowards returns the target exactly once it is within one step, so this equality
		// check does become true on arrival.
		if(transform.position == pointB)
		{
			Destroy(gameObject);
		}
	}
	
	
	IEnumerator Animate ()
	{
		bFloating = true;
		yield return new WaitForSeconds(0.5f);
		
		bFloating = false;
		bMoving = true;
	}
}
