using UnityEngine;

public class TeleporterScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
		audio.volume = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>().dSoundVolume;
        transform.renderer.enabled = false;
        if (!wormHole)
        {
            Debug.Log("you forgot to connect wormHole Particle to teleporter In/Out prefab");
            return;
        }
        Instantiate(wormHole, transform.position, Quaternion.Euler(-90, 0, 0));
	}
    public Transform exit;
    /// <summary>
    /// Shared by all teleporters: the one last used. With two as each other's exit, an arriving
    /// object is not sent back, and leaving clears last.
    /// </summary>
    private static Transform last;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (exit == last) //makes sure we do not get trapped in a loop
            return;
        TeleToExit(other);
    }

    void OnTriggerExit2D()
    {
        if (exit == last) //if we have exited the exit then set last back to null
            last = null;
    }

    void TeleToExit(Collider2D other) //moves the entering object to the exit
    {
        last = transform;
        levelManagerScript = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManagerScript>();
        // Only position changes; velocity is kept.
        other.transform.position = exit.transform.position;
        if (PlayerPrefs.GetInt("pSoundIsMuted", 0) != 1)
        {
            audio.Play();
        }
    }

    private LevelManagerScript levelManagerScript;
    public GameObject wormHole;  //the particle attached to the teleporter
}
