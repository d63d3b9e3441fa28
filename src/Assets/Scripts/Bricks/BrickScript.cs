using UnityEngine;

public class BrickScript : MonoBehaviour {

	public bool unhit = true;
	public int hitPoints = 1;
	public int moveDir = 0;				//-1 left, 1 right, 0 still
	public int powerupMode = 0;			//0 never drops, n drops one time in n
	public int powerupType = -1;		//-1 any of the nine power ups
	public GameObject DynamicAudio;
	protected float dBrickHeight = 0.5f;

	/// <summary>
	/// Bricks left in the level, shared by every brick. Start adds one and Die takes one away, and
	/// the level ends when it reaches zero.
	/// </summary>
	private static int numBricks = 0;	//bricks left in the level
	private float brickLength = 1f;
	private float dMaxX = 10f;
	private float moveTimer = 0.0f;
	private bool bIsDead = false;

	protected virtual void Start () {
		numBricks++;
	}

	void Update () {
		moveTimer += Time.deltaTime;
		// Subtracting 1 rather than zeroing keeps the leftover time, so the brick averages one
		// step per second.
		if(moveTimer >= 1f) {
			moveTimer -= 1f;
			Move();
		}
	}

	//step one brick length sideways, turning round at the edge of the level
	protected virtual void Move () {
		if(moveDir != 0) {
			Vector3 pos = gameObject.transform.position;
			// If the step would pass |x| = dMaxX, the brick reverses instead and stays put this
			// tick. For example, at x = 10 moving right, 11 > 10, so it turns round.
			if(Mathf.Abs(pos.x + moveDir * brickLength) > dMaxX) {
				moveDir = -moveDir;
			}
			else {
				gameObject.transform.position = new Vector3(pos.x + moveDir * brickLength, pos.y, pos.z);
			}
		}
	}

	public void SetNumBricks(int n) {
		numBricks = n;
	}

	void OnCollisionEnter2D(Collision2D col) {
		OnBrickWasHit();
	}

	public virtual void OnBrickWasHit() {
		if(unhit) {
			unhit = false;
			hitPoints--;
			if(hitPoints <= 0) {
				TryPowerUp();
				Die();
			}
			else {
				// Hits remain, so re-arm the flag for the next collision.
				unhit = true;
			}
		}
	}

	//blown up by a bomb
	public void BlowUp() {
		// A brick that is already dead gets no second power-up roll. Die is guarded the same way.
		if(!bIsDead) {
			TryPowerUp();
		}
		Die();
	}

	protected void TryPowerUp() {
		// The int Random.Range excludes its upper bound, so powerupMode 4 gives a 1 in 4 chance.
		if(powerupMode > 0 && Random.Range(0, powerupMode) == 0) {
			int type = powerupType;
			if(type == -1) {
				type = Random.Range(0, 9);
			}
			GameObject.Find("GameManager").GetComponent<GameManagerScript>().powerUpScript.Spawn(gameObject.transform.position, type);
		}
	}

	public void Die() {
		if(!bIsDead) {
			bIsDead = true;
			numBricks--;
			GameManagerScript gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
			gameManagerScript.AddPoint(1);
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so OnLevelEnded still runs within this
			// call.
			if(numBricks == 0) {
				gameManagerScript.OnLevelEnded();
			}
		}
	}
}
