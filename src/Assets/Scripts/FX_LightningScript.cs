/*
 * Destroys its own GameObject 0.3 seconds after starting, so the lightning effect only shows
 * briefly.
 */
using UnityEngine;
using System.Collections;

public class FX_LightningScript : MonoBehaviour
{

	void Start ()
	{
		StartCoroutine(Kill());		
	}
	
	
	void Update ()
	{
	
	}
	
	
	IEnumerator Kill ()
	{
		yield return new WaitForSeconds (0.3f);
		Destroy(gameObject);
	}
}
