/*
 * A brick that leaves a childBrick copy at its old position whenever base Move actually moves it
 * during an active level. When its hit points run out, it replaces itself with a childBrick that
 * carries childPowerUpMode and childPowerUpType. The unhit flag blocks re-entry while a hit is
 * handled and is restored only if the brick survives.
 */
using UnityEngine;

public class SpawnerBrick1Script : BrickScript
{
    public GameObject childBrick;
    public int childPowerUpMode = 3;
    public int childPowerUpType = -1;

    protected override void Move()
    {
        Vector3 oldPos = gameObject.transform.position;
        base.Move();
        // Positions before and after base.Move are compared, so a frame in which the brick stays
        // put spawns nothing.
        if (gameObject.transform.position != oldPos && GameObject.Find("GameManager").GetComponent<GameManagerScript>().GetBLevelIsActive())//only if moving
        {
            Instantiate(childBrick, oldPos, gameObject.transform.rotation);
        }
    }
    protected override void Start()
    {
        base.Start();
        if (!childBrick)
        {
            Debug.LogError("forgot to connect childrenBricks prefab to SpawnerBrick1");
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (unhit)
        {
            unhit = false;
            hitPoints--;
            if (hitPoints <= 0)
            {
                GameObject blackHole = (GameObject)Instantiate(childBrick, gameObject.transform.position, gameObject.transform.rotation);
                // childBrick must carry a BrickScript for the power-up settings to be handed on.
                blackHole.GetComponent<BrickScript>().powerupMode = childPowerUpMode;
                blackHole.GetComponent<BrickScript>().powerupType = childPowerUpType;
                Die();
            }
            else
            {
                // The brick survived, so it becomes hittable again; a destroyed brick keeps unhit
                // false.
                unhit = true;
            }
        }
    }
}
