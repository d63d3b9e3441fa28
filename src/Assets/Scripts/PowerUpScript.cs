/*
 * A spinning power-up pickup with a capped speed. When it touches the paddle, it turns its own
 * object name into an index from 0 to 8, passes that index to LevelManagerScript.addQueue and
 * destroys itself. Spawn names each new pickup for its index in the same order, and the contact
 * handlers read those names, so the names in Spawn and in both switches must match. The trigger
 * path also requires GameManagerScript to report an active level; the collision path does not
 * check this.
 */
using UnityEngine;
using System.Collections;

    public class PowerUpScript : MonoBehaviour
    {

		private enum PowerUpType
		{
			red = 0,
			orange,
			yellow,
			green,
			blue,
			purple,
			pink,
			black
		};
		public GameObject PowerUp_Gun;
		public GameObject PowerUp_Points;
		public GameObject PowerUp_Grow;
		public GameObject PowerUp_Bar;
		public GameObject PowerUp_Balls;
		public GameObject PowerUp_Lives;
		public GameObject PowerUp_Magnet;
		public GameObject PowerUp_MegaBalls;
        public GameObject PowerUp_LightningGun;
		
		private GameObject PowerUp;
		private GameManagerScript gameManagerScript;
		/// <summary>
		/// Speed limit enforced in FixedUpdate by rescaling velocity to this length while keeping
		/// its direction.
		/// </summary>
		private float maxSpeed = 4.5f;
        public GameObject FlyText;

		// Use this for initialization
        void Start()
		{
            // Requires an object named "GameManager" that carries GameManagerScript, which
            // OnTriggerEnter2D reads.
            gameManagerScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		}

        // Update is called once per frame
        void Update()
        {
            // Spins at 270 degrees per second about z.
            transform.Rotate(0, 0, 270 * Time.deltaTime);
        }
		
		void FixedUpdate() {
			if(rigidbody2D.velocity.magnitude > maxSpeed) {
				rigidbody2D.velocity = rigidbody2D.velocity.normalized * maxSpeed;
			}
		}
		
		public void Init() {
			Debug.Log("inited the paddle!!!");
		}
		/// <summary>
		/// PowerUp holds only the most recently spawned pickup; an index outside 0–8 logs an error
		/// and creates nothing.
		/// </summary>
		public void Spawn(Vector3 point, int type) {
			switch(type)
			{
				case 0:
					PowerUp = (GameObject)Instantiate(PowerUp_Gun, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Gun";
					break;
				case 1:
					PowerUp = (GameObject)Instantiate(PowerUp_Points, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Points";
					break;
				case 2:
					PowerUp = (GameObject)Instantiate(PowerUp_Grow, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Grow";
					break;
				case 3:
					PowerUp = (GameObject)Instantiate(PowerUp_Bar, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Bar";
					break;
				case 4:
					PowerUp = (GameObject)Instantiate(PowerUp_Balls, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Balls";
					break;
				case 5:
					PowerUp = (GameObject)Instantiate(PowerUp_Lives, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Lives";
					break;
				case 6:
					PowerUp = (GameObject)Instantiate(PowerUp_Magnet, point, Quaternion.identity);
					PowerUp.name = "PowerUp_Magnet";
					break;
				case 7:
					PowerUp = (GameObject)Instantiate(PowerUp_MegaBalls, point, Quaternion.identity);
					PowerUp.name = "PowerUp_MegaBalls";
					break;
                case 8:
                    PowerUp = (GameObject)Instantiate(PowerUp_LightningGun, point, Quaternion.identity);
                    PowerUp.name = "PowerUp_LightningGun";
                    break;
				default:
					Debug.LogError("INVALID POWERUP");
					break;
			}
		}
		
		public void Die() {
			Destroy(gameObject);
		}

        //same as OnTriggerEnter2D, for solid collisions with the paddle
        void OnCollisionEnter2D(Collision2D col)
        {
            // col.collider is the other body; the switch below reads this pickup's own name.
            if (col.collider.tag.Equals("paddle"))
            {
                // Requires an object named "LevelManager" that carries LevelManagerScript.
                LevelManagerScript LR = (GameObject.Find("LevelManager")).GetComponent<LevelManagerScript>();
                // Each name maps to the same index that Spawn uses; an unlisted name logs "FAIL"
                // and queues nothing, but the pickup is still destroyed.
                switch (collider2D.gameObject.name)
                {
                    case "PowerUp_Gun":
                        LR.addQueue(0);
                        break;
                    case "PowerUp_Points":
                        LR.addQueue(1);
                        break;
                    case "PowerUp_Grow":
                        LR.addQueue(2);
                        break;
                    case "PowerUp_Bar":
                        LR.addQueue(3);
                        break;
                    case "PowerUp_Balls":
                        LR.addQueue(4);
                        break;
                    case "PowerUp_Lives":
                        LR.addQueue(5);
                        break;
                    case "PowerUp_Magnet":
                        LR.addQueue(6);
                        break;
                    case "PowerUp_MegaBalls":
                        LR.addQueue(7);
                        break;
                    case "PowerUp_LightningGun":
                        LR.addQueue(8);
                        break;
                    default:
                        Debug.Log("FAIL");
                        break;
                }
                // Destroyed right after queuing, so each pickup is used up by its first paddle
                // contact.
                Die();
            }
        }
		
		void OnTriggerEnter2D(Collider2D col) {
			//Make sure its the paddle touching the powerup	
			if(gameManagerScript.GetBLevelIsActive() && col.tag.Equals("paddle"))
			{
				LevelManagerScript LR = (GameObject.Find("LevelManager")).GetComponent<LevelManagerScript>();
				switch(collider2D.gameObject.name)
				{
                    case "PowerUp_Gun":
                        LR.addQueue(0);
                        break;
                    case "PowerUp_Points":
                        LR.addQueue(1);
                        break;
                    case "PowerUp_Grow":
                        LR.addQueue(2);
                        break;
                    case "PowerUp_Bar":
                        LR.addQueue(3);
                        break;
                    case "PowerUp_Balls":
                        LR.addQueue(4);
                        break;
                    case "PowerUp_Lives":
                        LR.addQueue(5);
                        break;
                    case "PowerUp_Magnet":
                        LR.addQueue(6);
                        break;
                    case "PowerUp_MegaBalls":
                        LR.addQueue(7);
                        break;
                    case "PowerUp_LightningGun":
                        LR.addQueue(8);
                        break;
					default:
						Debug.Log("FAIL");
						break;
				}
				Die();
			}
		}
		
		IEnumerator Delay(float waitTime) {   
			yield return new WaitForSeconds(waitTime);
		}
    }
