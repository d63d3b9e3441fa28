using UnityEngine;


//this is an attempt to weld the balls to the paddle the entire time.
//we cant seem to just parent them to the paddle, they would go all over the place!

public class AttachedBall
{
	public GameObject Ball;
	/// <summary>
	/// Position is only stored here; nothing in this class moves Ball.
	/// </summary>
	public float Position;
	public GameObject DynamicAudio;
	
	public AttachedBall()  {
		Position=0;
	}
	
	public void SetPosition(float p)  {
		Position = p;
	}
	
	public float GetPosition()  {
		return Position;
	}
	
}
