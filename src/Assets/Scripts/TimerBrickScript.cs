/*
 * A brick that hides itself and disables its collider when hit, then reappears after invisDuration
 * plus respawnDelay seconds. After a hit, Seconds is 25: Update counts down to 10 with no visible
 * change, then over the last 10 s raises the Animator float "visible" from 0 toward
 * visibilityPoint. At 0, it sets "visible" to 1, re-enables the collider and clears hit.
 */
using UnityEngine;

public class TimerBrickScript : MonoBehaviour
{
    private float Seconds;
    Color thisColor;

    private float invisDuration = 10.0f;    //total time to be invisible
    private float respawnDelay = 15.0f;   //total time until brick respawns
    public float visibilityPoint = .5f; //point at which it should be visible again
    public float visible = 1.0f;

    private bool bIsInvisible;
    private bool hit;

    // Use this for initialization
    void Start()
    {
        Seconds = invisDuration + respawnDelay;
    }

    // Update is called once per frame
    void Update()
    {
		if (bIsInvisible)
		{
			if (Seconds <= 0)
			{
				// Resetting Seconds here has no lasting effect, because the next hit sets it back
				// to 25.
				Seconds = invisDuration;
				visible = 1;
				GetComponent<Animator>().SetFloat("visible", visible);
				bIsInvisible = false;
                GetComponent<BoxCollider2D>().enabled = true;

                hit = false;
			}
			else if (Seconds < invisDuration)
			{
				Seconds -= Time.deltaTime;
				// Fades in linearly; at Seconds 5 this gives (10 - 5) / 10 * 0.5 = 0.25.
				visible = ((invisDuration - Seconds) / invisDuration) * visibilityPoint;
				GetComponent<Animator>().SetFloat("visible", visible);
			}
			else
			{
				Seconds -= Time.deltaTime;
			}
		}
    }
	
    void OnCollisionEnter2D(Collision2D col) {
		TimerBrickWasHit();
	}

    
	void TimerBrickWasHit() {
		// While the brick is hidden, further hits or BlowUp calls do not restart the timer.
		if (!hit) {
            hit = true;
            Seconds = invisDuration + respawnDelay;
            GetComponent<BoxCollider2D>().enabled = false;
			visible = 0;
			GetComponent<Animator>().SetFloat("visible", visible);
			bIsInvisible = true;
			
		}
		
		
	}
	
	/// <summary>
	/// Goes through the same hit path, so it also does nothing while the brick is already hidden.
	/// </summary>
	public void BlowUp() {
		TimerBrickWasHit();
	}
}
