using UnityEngine;

public class TutorialScript : MonoBehaviour {

    public float TimeToDie = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
       // Counts scaled time, so it stalls while Time.timeScale is 0. The default of 3 lasts about
       // 3 s.
       TimeToDie -= 1 * Time.deltaTime;
        if(TimeToDie <= 0)
        {
            Destroy(gameObject);
        }
	}
}
