/*
 * Adds no behaviour: its Start method is empty.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
	

	void Start ()
	{

	}
}
