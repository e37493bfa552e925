/*
 * Runs one enemy. It patrols four waypoints in a loop, switches to chasing and striking its target
 * once hit or once within 2 units, and dies after two hits. Update picks the behavior each frame
 * from the isActive, isWalking and dead flags, while EnemyHit, EnemyActive and EnemyAttack change
 * those flags. Death lowers LevelManagerold's shared enemy count. The object needs an Animator and
 * a CharacterController.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoliderAI : MonoBehaviour
{
    public Animator anim;
    public int health;

    public bool isActive, isWalking;
    public GameObject myTarget;

    public GameObject blood;


    public GameObject pointa, pointb, pointc, pointd;


    /// <summary>
    /// Exactly one of these is true, marking the waypoint currently steered toward. Each arrival
    /// moves it from A to B, C, D and back to A.
    /// </summary>
    private bool pA = true, pB = false, pC = false, pD = false;

	public float speed;
	public bool dead = false;
	public float timer;
	/// <summary>
	/// Each frame the patrol rotation moves Time.deltaTime * smooth of the way toward the waypoint
	/// heading, e.g. 2 at 60 fps is about 3.3%.
	/// </summary>
	public float smooth = 2.0f;



    void Start()
    {
		// Starting at 2, which is at least 1, makes the first strike land on the first frame in
		// close range instead of one second later.
		timer = 2f;
		anim = gameObject.GetComponent<Animator>();
		if(isWalking == true)
		{
        anim.SetBool("Walking",true);
		}
		// Two hits of 50 each kill from this value.
		health = 100;
		dead = false;


    }

    /// <summary>
    /// Any hit that does not kill turns a patrolling enemy into a chaser that strikes at once
    /// through EnemyActive.
    /// </summary>
    public void EnemyHit()
    {
		print ("t");
		anim.SetTrigger ("Hit");
        health -= 50;
		if (health <=  0) {
			Debug.Log(deathLogCount++);
			EnemyDeath ();
		}
        else
        {
            EnemyActive();
        }
    }
	public void EnemyAttack()
	{
		// Checks the shared player handler's dead flag, then deals 0.1 damage to the handler on
		// myTarget, which must carry that component.
		if (!vp_FPPlayerDamageHandler.Instance.dead) {
			anim.SetBool ("attack", true);
			myTarget.GetComponent<vp_FPPlayerDamageHandler> ().Damage (0.1f);
		}
    }

    public void EnemyActive()
    {
        isWalking = false;
        isActive = true;
        EnemyAttack();
    }

	int deathLogCount = 1;
    /// <summary>
    /// The dead check makes repeat calls do nothing, so the shared count drops only once per enemy,
    /// even if hits keep arriving during the 1.3 s before destruction.
    /// </summary>
    public void EnemyDeath()
    {
        if (dead == false)
        {
            gameObject.tag = "Enemy";
            dead = true;
            LevelManagerold.Instance.totalEnemies--;
            Debug.Log("Minus");
            Debug.Log("DEAD");
			isActive = false;
			isWalking = false;
            anim.SetBool("Die", true);

            // A zero radius shrinks the controller's capsule while the death animation plays.
            gameObject.GetComponent<CharacterController>().radius = 0f;
            Destroy(gameObject, 1.3f);

            // The last enemy schedules LevelComplete on LevelManagerold, which holds the count, 1 s
            // later.
            if (LevelManagerold.Instance.totalEnemies == 0)
            {
                Debug.Log(LevelManagerold.Instance.totalEnemies);
                LevelManagerold.Instance.Invoke("LevelComplete", 1);

            }
        }
    }

    public void LevelClear()
    {

    }

    // Update is called once per frame
    void Update ()
    {
		
		// All movement and attacking wait while the animator's Hit parameter reads true.
		if (anim.GetBool ("Hit") == false) {
			// Distance is measured in full 3D; within 2 units the enemy stops patrolling and
			// starts the attack animation, even if it was never hit.
			if (!dead && Vector3.Distance (gameObject.transform.position,
		                     myTarget.transform.position)
				<= 2f) {
				Debug.Log ("@@");
				isActive = true;
				isWalking = false;
				anim.SetBool ("attack", true);
			}
			if (isActive) {
				Debug.Log ("@");
				CharacterController controller = GetComponent<CharacterController> ();
				transform.LookAt (myTarget.transform);
				// Beyond 2 units it walks along its facing after LookAt; SimpleMove applies
				// gravity and takes speed in units per second.
				if (Vector3.Distance (gameObject.transform.position,
		                       myTarget.transform.position)
					>= 2f) {
					anim.SetBool ("attack", false);
					Vector3 forward = transform.TransformDirection (Vector3.forward);
					controller.SimpleMove (forward * speed);
				} else {

					// The timer counts only while the enemy is in range, giving one strike per
					// second. Leaving range keeps the partial value.
					timer += Time.deltaTime;
					if (timer >= 1) {
						isActive = true;
						EnemyAttack ();
						timer = 0;
					}
				}
			}
			// Each branch turns gradually toward its waypoint and walks along its current facing,
			// not straight at the point.
			if (isWalking)
			{
				if (pA == true)
				{
					CharacterController controller = GetComponent<CharacterController>();
					Vector3 target = pointa.transform.position;
					Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);
					Vector3 forward = transform.TransformDirection(Vector3.forward);
					controller.SimpleMove(forward * speed);

				}

				else if (pB == true)
				{
					CharacterController controller = GetComponent<CharacterController>();
					Vector3 target = pointb.transform.position;
					Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

					Vector3 forward = transform.TransformDirection(Vector3.forward);
					controller.SimpleMove(forward * speed);

				}

				else if (pC == true)
				{
					CharacterController controller = GetComponent<CharacterController>();
					Vector3 target = pointc.transform.position;
					Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

					Vector3 forward = transform.TransformDirection(Vector3.forward);
					controller.SimpleMove(forward * speed);
				}

				else if (pD == true)
				{
					CharacterController controller = GetComponent<CharacterController>();
					Vector3 target = pointd.transform.position;
					Quaternion rotation = Quaternion.LookRotation(target - transform.position, Vector3.up);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * smooth);

					Vector3 forward = transform.TransformDirection(Vector3.forward);
					controller.SimpleMove(forward * speed);

				}

				// Arrival means within 1 unit on both x and z, a 2 by 2 square; height is ignored.
				// The four checks run in order in one frame, so if B's square also holds the
				// position, reaching A advances straight to C.
				if (pA == true)
				{
					if (transform.position.x <= pointa.transform.position.x + 1)
					{
						if (transform.position.x >= pointa.transform.position.x - 1)
						{
							if (transform.position.z <= pointa.transform.position.z + 1)
							{
								if (transform.position.z >= pointa.transform.position.z - 1)
								{
									if (pA == true)
									{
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

				if (transform.position.x <= pointb.transform.position.x + 1)
				{
					if (transform.position.x >= pointb.transform.position.x - 1)
					{
						if (transform.position.z <= pointb.transform.position.z + 1)
						{
							if (transform.position.z >= pointb.transform.position.z - 1)
							{
								if (pB == true)
								{
									pB = false;
									pA = false;
									pC = true;
									pD = false;
								}
							}
						}
					}
				}

				if (transform.position.x <= pointc.transform.position.x + 1)
				{
					if (transform.position.x >= pointc.transform.position.x - 1)
					{
						if (transform.position.z <= pointc.transform.position.z + 1)
						{
							if (transform.position.z >= pointc.transform.position.z - 1)
							{
								if (pC == true)
								{
									pB = false;
									pA = false;
									pC = false;
									pD = true;
								}
							}
						}
					}
				}


				if (transform.position.x <= pointd.transform.position.x + 1)
				{
					if (transform.position.x >= pointd.transform.position.x - 1)
					{
						if (transform.position.z <= pointd.transform.position.z + 1)
						{
							if (transform.position.z >= pointd.transform.position.z - 1)
							{
								if (pD == true)
								{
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
