/*
 * Sets the attached camera's width-to-height ratio once, when it starts.
 */
using UnityEngine;

public class DefaultCameraScript : MonoBehaviour
{
	void Start ()
	{
		camera.aspect = 0.5625f;
		// aspect = (9/16) = .5625	
	}

	void Update ()
	{
	
	}
}
