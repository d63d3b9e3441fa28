/*
 * The same pattern one level up: moving leaves SpawnerBrick1 copies that inherit this brick's
 * child power-up settings. On destruction, it is replaced by a SpawnerBrick1 that receives those
 * settings plus the moveDir recorded at start. The spawned bricks in turn leave and become
 * childBrick objects, as SpawnerBrick1 defines.
 */
using UnityEngine;

public class SpawnerBrick2Script : BrickScript
{
    public GameObject spawnerBrick1;
    public int childPowerUpMode = 3;
    public int childPowerUpType = -1;
    /// <summary>
    /// Holds moveDir as it was before base.Start ran; this is the direction the replacement brick
    /// receives on destruction.
    /// </summary>
    private int moveDirTemp = 1;

    protected override void Move()
    {
        Vector3 oldPos = gameObject.transform.position;
        base.Move();
        if (gameObject.transform.position != oldPos && GameObject.Find("GameManager").GetComponent<GameManagerScript>().GetBLevelIsActive())//only if moving
        {
            GameObject g = (GameObject)Instantiate(spawnerBrick1, oldPos, gameObject.transform.rotation);
            // Each trail copy gets the child power-up settings so that its own childBrick spawns
            // carry them.
            g.GetComponent<SpawnerBrick1Script>().childPowerUpMode = childPowerUpMode;
            g.GetComponent<SpawnerBrick1Script>().childPowerUpType = childPowerUpType;
        }
    }
    protected override void Start()
    {
        // Captured before base.Start runs, so the replacement gets the pre-start direction.
        moveDirTemp = moveDir;
        base.Start();
        if (!spawnerBrick1)
        {
            Debug.LogError("forgot to connect spawnerBrick1 prefab to SpawnerBrick2");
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
                GameObject spawnerBrick1clone = (GameObject)Instantiate(spawnerBrick1, gameObject.transform.position, gameObject.transform.rotation);
                spawnerBrick1clone.GetComponent<BrickScript>().moveDir = moveDirTemp;
                spawnerBrick1clone.GetComponent<SpawnerBrick1Script>().childPowerUpMode = childPowerUpMode;
                spawnerBrick1clone.GetComponent<SpawnerBrick1Script>().childPowerUpType = childPowerUpType;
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
