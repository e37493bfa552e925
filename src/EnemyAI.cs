/*
 * Drives an enemy that patrols four waypoints, chases and attacks its target once within 15 units,
 * and dies after two hits. Update runs the state held in isActive, isWalking and the pA to pD
 * flags, and the Animator's Hit bool can pause all of it. EnemyHit, EnemyActive, EnemyAttack and
 * EnemyDeath switch states and set the doganim animation integer. A death lowers LevelManagerold's
 * shared enemy count, and the death that brings it to zero schedules LevelComplete.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
	public Animator anim;	
	
	public int health;
	public bool isActive,isWalking;
	public GameObject myTarget;
	public GameObject blood;
	
	/// <summary>
	/// At most one of pA, pB, pC and pD is set at a time during patrol, and the enemy steers toward
	/// the matching waypoint, starting with pointa.
	/// </summary>
	bool pA = true;
	
	public GameObject pointa,pointb,pointc,pointd;
	
	public float speed;
	public float timer;
	
	public float smooth = 2.0f;
	public bool dead;
	int deathLogCount=1;
	
	private bool pB,pC,pD;
	void Start ()
	{
		// Starting at 2 rather than 0 lets the first attack fire on the first frame the enemy is
		// within 2 units, since attacks wait for timer to reach 1.
		timer = 2f;
		anim = this.gameObject.GetComponent<Animator> ();
		if (isWalking) {
			anim.SetInteger ("doganim", 0);
		}
		// Health is reset here, so any Inspector value is overwritten; at 50 per hit, two hits
		// kill.
		health = 100;
		dead = false;
	}
	 
	/// <summary>
	/// From 100, the first hit leaves 50 and switches to chasing through EnemyActive; the second
	/// reaches 0 and calls EnemyDeath.
	/// </summary>
	public void EnemyHit ()
	{	
		print ("t");
		anim.SetInteger ("doganim", 2);
		health -= 50;
		if (health <= 0) {
			
								Debug.Log (deathLogCount++);
								EnemyDeath ();
						} else {
								EnemyActive ();
						}
				}
	
	public void EnemyAttack ()
	{	
		// No sound or damage while the player's damage handler reports it dead; otherwise each
		// call deals 0.1 damage to myTarget.
		if (!vp_FPPlayerDamageHandler.Instance.dead) {
			anim.SetInteger ("doganim", 2);
			SoundLibrary.Instance.sounds [0].Play ();
			myTarget.GetComponent<vp_FPPlayerDamageHandler> ().Damage (.1f);
		}

	}
	
	public void EnemyActive ()
	{
		// Speed ends at 3 (1 plus two increments), replacing the patrol speed, and clearing
		// isWalking ends the patrol because nothing in this class sets it true again.
		speed = 1.0f;
		isWalking = false;
		isActive = true;	
		speed +=1;
		speed +=1;
		anim.SetInteger ("doganim", 1);		
	}
	
	public void EnemyDeath ()
	{	
		// The dead guard keeps the enemy count from dropping twice, since EnemyHit and Update can
		// both call this for the same enemy.
		if (!dead) {
						this.gameObject.tag = "Enemy";
						dead = true;
						LevelManagerold.Instance.totalEnemies -= 1;
						Debug.Log ("Minus");
						Debug.Log ("DEAD");
						isActive = false;
						isWalking = false;
		
			// The object lingers half a second, and Update keeps running meanwhile; dead blocks
			// reactivation and repeat counting.
			Destroy (this.gameObject, .5f);
						// Only the death that brings the shared count to 0 schedules
						// LevelComplete, one second later.
						if (LevelManagerold.Instance.totalEnemies == 0) {
								Debug.Log (LevelManagerold.Instance.totalEnemies);
								LevelManagerold.Instance.Invoke("LevelComplete",1.0f);
						}
				}
		}
		
		public void LevelClear ()
	{
		
	
	}	

	
	
	void Update ()
	{
		// While the Hit bool is set, the enemy does not move, attack or check for death.
		if (!anim.GetBool ("Hit")) {
		
			// A living enemy within 15 units starts chasing; no distance makes it return to
			// patrol.
			if (!dead && Vector3.Distance (this.gameObject.transform.position, myTarget.transform.position) <= 15f) {
				isActive = true;		
			}

			//Active and Attack State
			if (health <= 0) {
				// Catches health that reached zero outside EnemyHit; EnemyDeath ignores repeat
				// calls.
				anim.SetInteger ("doganim", 3);
				Debug.Log (deathLogCount++);
				EnemyDeath ();			
			}	
		
		
			if (isActive == true) {
				// Runs every active frame, keeping speed at 3 and doganim at 1, though an attack
				// in the same frame then sets doganim to 2.
				EnemyActive ();
				CharacterController controller = GetComponent <CharacterController> ();
				transform.LookAt (myTarget.transform);
			
				// Beyond 2 units it moves straight at the target at speed units per second;
				// closer, it stops and attacks once per accumulated second.
				if (Vector3.Distance (this.gameObject.transform.position, myTarget.transform.position) >= 2.0f) {
					Vector3 forward = transform.TransformDirection (Vector3.forward);			
					controller.SimpleMove (forward * speed);
				} else {
					timer += Time.deltaTime;
					if (timer >= 1f) {
						isActive = true;
						EnemyAttack ();
						timer = 0f;
					}
				}
			}
			//walking State
			if (isWalking == true) {
				// Slerp by deltaTime times smooth turns a fraction of the way each frame (smooth 2
				// at 60 fps is about 3%) while moving along the current facing, so the path
				// curves.
				if (pA) {				
					CharacterController controller = GetComponent <CharacterController> ();
					Vector3 target = pointa.transform.position;			
					Quaternion rotation = Quaternion.LookRotation (target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * smooth);		
					Vector3 forward = transform.TransformDirection (Vector3.forward);	
					controller.SimpleMove (forward * speed);
				} else if (pB) {				
					CharacterController controller = GetComponent <CharacterController> ();
					Vector3 target = pointb.transform.position;			
					Quaternion rotation = Quaternion.LookRotation (target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * smooth);		
					Vector3 forward = transform.TransformDirection (Vector3.forward);	
					controller.SimpleMove (forward * speed);					
				} else if (pC) {					
				
					CharacterController controller = GetComponent <CharacterController> ();
					Vector3 target = pointc.transform.position;			
					Quaternion rotation = Quaternion.LookRotation (target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * smooth);		
					Vector3 forward = transform.TransformDirection (Vector3.forward);	
					controller.SimpleMove (forward * speed);					
			
				} else if (pD) {
					
					CharacterController controller = GetComponent <CharacterController> ();
					Vector3 target = pointd.transform.position;			
					Quaternion rotation = Quaternion.LookRotation (target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * smooth);		
					Vector3 forward = transform.TransformDirection (Vector3.forward);	
					controller.SimpleMove (forward * speed);
				}
			
				// A waypoint counts as reached within 1 unit on both x and z, height ignored; the
				// flags then advance a to b, b to c, c to d, and d back to a.
				if (pA) {
					if (transform.position.x <= pointa.transform.position.x + 1) {
						if (transform.position.x >= pointa.transform.position.x - 1) {
							if (transform.position.z <= pointa.transform.position.z + 1) {
								if (transform.position.z >= pointa.transform.position.z - 1) {
									if (pA) {
										pB = true;
										pA = false;
										pC = false;
										pD = false;
									}
								}
							}
						}
					}
				}
				// These checks run one after another in the same frame, so if the next waypoint is
				// also within that square the patrol advances more than one step at once.
				if (transform.position.x <= pointb.transform.position.x + 1) {
							if (transform.position.x >= pointb.transform.position.x - 1) {
									if (transform.position.z <= pointb.transform.position.z + 1) {
											if (transform.position.z >= pointb.transform.position.z - 1) {
													if (pB) {
															pB = false;
															pA = false;
															pC = true;
															pD = false;
												}
											}

									}

							}
					}
				if (transform.position.x <= pointc.transform.position.x + 1) {
								if (transform.position.x >= pointc.transform.position.x - 1) {
										if (transform.position.z <= pointc.transform.position.z + 1) {
												if (transform.position.z >= pointc.transform.position.z - 1) {
														if (pC) {
																pB = false;
																pA = false;
																pC = false;
																pD = true;
														}
												}
										}
								}
						}
				if (transform.position.x <= pointd.transform.position.x + 1) {
									if (transform.position.x >= pointd.transform.position.x - 1) {
											if (transform.position.z <= pointd.transform.position.z + 1) {
													if (transform.position.z >= pointd.transform.position.z - 1) {
															if (pD) {
																	pB = false;
																	pA = true;
																	pC = false;
																	pD = false;
														}
													}
											}
									}
								}
			}
		}
	}

}
