/*
 * Moves a laser shot upward every physics step and plays its sound unless sound is muted. On a
 * trigger contact it acts by the other object's tag: a brick is hit and the shot is destroyed. A
 * wall named "Wall_Top2" destroys it, while other walls let it pass. Metal bricks only destroy it,
 * timer bricks are blown up first, and other tags are ignored.
 */
using UnityEngine;

public class FX_Laser : MonoBehaviour
{	
	public float speed = 14f;
	
	void Start ()
	{
		audio.volume = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
		PlaySoundEffect();
	}
	
	
	void FixedUpdate ()
	{		
		Vector3 tempMove = gameObject.transform.position;
		// Inside FixedUpdate, Time.deltaTime gives the fixed step; with a 0.02 s step the shot
		// rises 14 × 0.02 = 0.28 units per step.
		tempMove.y = tempMove.y + (speed * Time.deltaTime);
		gameObject.transform.position = tempMove;
	}
	
	
	void PlaySoundEffect ()
	{
		if((PlayerPrefs.GetInt("pSoundIsMuted", 0) != 1))
		{	
			audio.Play();				
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag.Equals("brick"))
		{
			col.GetComponent<BrickScript>().OnBrickWasHit();
			Die();
		}		
		else if(col.gameObject.tag.Equals("wall"))
		{
			if((col.gameObject).name.Equals("Wall_Top2"))
			{
				Die();
			}
			else
			{
				/// we do nothing fo the sides
			}
		}
		else if(col.gameObject.tag.Equals("metalBrick"))
		{
			Die();
			// we do nothing for hitting metalbtricks apparently, other than die //
		}
		else if(col.gameObject.tag.Equals("timerBrick"))
		{
			col.GetComponent<TimerBrickScript>().BlowUp();
			Die();
		}
		else
		{
			
		}
	}
	
	
	// when we kill this particle
	void Die()
	{
		Destroy(gameObject);
	}
}
