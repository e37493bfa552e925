/*
 * Drives one enemy: it patrols four waypoints in a loop, switches to chasing and attacking the
 * player once within 2 units or after a non-fatal hit, and dies on the second hit. The isWalking
 * and isActive flags pick which Update branches run, and pA to pD record the current waypoint.
 * EnemyHit leads to EnemyActive or EnemyDeath, and death lowers the level-wide enemy count kept by
 * LevelManagerold. Awake stores this component in a static field, so with several enemies Instance
 * returns whichever ran Awake last.
 */
using UnityEngine;

public class policeAI : MonoBehaviour {
   public Animator anim;
   public int health;
   public bool isActive;
   public bool isWalking;
   public GameObject myTarget;
   public GameObject blood;
   public GameObject pointa;
   public GameObject pointb;
   public GameObject pointc;
   public GameObject pointd;
   public bool dead;
   public GameObject bulletPrefab;
   public GameObject bulletSpawnPoint;
   /// <summary>
   /// These flags pick the waypoint being walked to; pA starts true so patrol heads first to
   /// pointa, and each arrival clears the current flag and sets the next, cycling A, B, C, D, then
   /// A again.
   /// </summary>
   bool pA = true;
   bool pB;
   bool pC;
   bool pD;
   public float speed;
   public float smooth = 2.0f;
   public float timer;
   protected static policeAI instance;
   /// <summary>
   /// Logged and incremented each time EnemyHit finds health at or below zero.
   /// </summary>
   int deathLogCount = 1;

   public static policeAI Instance {
      get { return instance; }
   }

   void Awake() {
      // Save a reference to this component as our singleton instance
      instance = this;
   }

   void Start() {
      // Starting at 2 means the first attack check in range passes on its first frame, since the
      // threshold is 1.
      timer = 2.0f;
      anim = gameObject.GetComponent<Animator>();
      if (isWalking) {
         anim.SetBool("isWalking", true);
      }
      // Health is reset here whatever the inspector holds; at 50 per hit, two hits kill: 100 to
      // 50, then 50 to 0.
      health = 100;
      dead = false;
   }

   public void EnemyHit() {
      print("t");
      anim.SetTrigger("Hit");
      health = health - 50;
      if (health <= 0) {
         Debug.Log(deathLogCount++);
         EnemyDeath();
      }
      else {
         // A surviving enemy stops patrolling and attacks at once, whatever its distance to the
         // player.
         EnemyActive();
      }
   }

   public void EnemyAttack() {
      Debug.Log(vp_FPPlayerDamageHandler.Instance.dead);
      // Each call deals 0.1 damage only while the player is alive; in range, Update calls this
      // about once per second.
      if (vp_FPPlayerDamageHandler.Instance.dead == false) {
         anim.SetBool("attack", true);
         myTarget.GetComponent<vp_FPPlayerDamageHandler>().Damage(0.1f);
      }
   }

   public void EnemyActive() {
      isWalking = false;
      isActive = true;
      Debug.Log("sdsds");
      EnemyAttack();
   }

   public void EnemyDeath() {
      // The dead guard keeps further hits during the 1.3 second destroy delay from lowering the
      // enemy count again.
      if (!dead) {
         gameObject.tag = "Enemy";
         dead = true;
         LevelManagerold.Instance.totalEnemies--;
         Debug.Log("Minus");
         Debug.Log("DEAD");
         isActive = false;
         isWalking = false;
         anim.SetBool("Death", true);
         isActive = false;
         // The delay leaves time for the death animation before the object is removed.
         Destroy(gameObject, 1.3f);
         if (LevelManagerold.Instance.totalEnemies == 0) {
            Debug.Log(LevelManagerold.Instance.totalEnemies);

            // LevelComplete is invoked by name one second after the last enemy dies.
            LevelManagerold.Instance.Invoke("LevelComplete", 1f);
         }
      }
   }

   public void LevelClear() {
   }


   void Update() {

      // While the animator's Hit parameter reads true, the enemy neither moves, attacks nor
      // patrols.
      if (!anim.GetBool("Hit")) {

         // Coming within 2 units ends patrol and starts the chase, for live enemies only.
         if (!dead && Vector3.Distance(gameObject.transform.position, myTarget.transform.position) <= 2f) {
            Debug.Log("@@");
            isActive = true;
            isWalking = false;
         }

         if (isActive) {
            Debug.Log("@");

            CharacterController controller = GetComponent<CharacterController>();
            transform.LookAt(myTarget.transform);        //To Look at target transform...
            // SimpleMove takes a speed in units per second and applies gravity itself; the enemy
            // walks along its facing, which LookAt has just aimed at the player.
            if (Vector3.Distance(gameObject.transform.position, myTarget.transform.position) >= 2) {
               anim.SetBool("attack", false);
               Vector3 forward = transform.TransformDirection(Vector3.forward);
               controller.SimpleMove(forward * speed);
            }
            else {
               // Time adds up only while in range, and resetting it to 0 after each attack spaces
               // attacks at least one second apart.
               timer += Time.deltaTime;
               if (timer >= 1f) {
                  isActive = true;
                  EnemyAttack();
                  timer = 0;
               }
            }
         }

         if (isWalking) {
            // The else-if chain steers only toward the first set flag; Slerp turns the body
            // gradually by smooth times frame time, so the path curves toward the waypoint rather
            // than going straight.
            if (pA) {
               CharacterController controller = GetComponent<CharacterController>();
               var target = pointa.transform.position;
               //rotate to face the waypoint
               transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target - transform.position, Vector3.up), Time.deltaTime * smooth);
               Vector3 forward = transform.TransformDirection(Vector3.forward);
               controller.SimpleMove(forward * speed);
            }
            else if (pB) {
               CharacterController controller = GetComponent<CharacterController>();
               var target = pointb.transform.position;
               //rotate to face the waypoint
               transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target - transform.position, Vector3.up), Time.deltaTime * smooth);
               Vector3 forward = transform.TransformDirection(Vector3.forward);
               controller.SimpleMove(forward * speed);
            }
            else if (pC) {
               CharacterController controller = GetComponent<CharacterController>();
               var target = pointc.transform.position;
               //rotate to face the waypoint
               transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target - transform.position, Vector3.up), Time.deltaTime * smooth);
               Vector3 forward = transform.TransformDirection(Vector3.forward);
               controller.SimpleMove(forward * speed);
            }
            else if (pD) {
               CharacterController controller = GetComponent<CharacterController>();
               var target = pointd.transform.position;
               //rotate to face the waypoint
               transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target - transform.position, Vector3.up), Time.deltaTime * smooth);
               Vector3 forward = transform.TransformDirection(Vector3.forward);
               controller.SimpleMove(forward * speed);
            }

            // Arrival means x and z each within 1 unit of the waypoint, with height ignored; for
            // pointa at x 10, z 5 that is x in 9 to 11 and z in 4 to 6.
            if (pA) {
               if (transform.position.x <= (pointa.transform.position.x + 1))
                  if (transform.position.x >= (pointa.transform.position.x - 1))
                     if (transform.position.z <= (pointa.transform.position.z + 1))
                        if (transform.position.z >= (pointa.transform.position.z - 1))
                           if (pA) {
                              pB = true;
                              pA = false;
                              pC = false;
                              pD = false;
                           }
            }
            // These checks run in order in one frame, so after reaching A the B check also fires
            // now if the enemy already stands inside B's box.
            if (transform.position.x <= (pointb.transform.position.x + 1))
               if (transform.position.x >= (pointb.transform.position.x - 1))
                  if (transform.position.z <= (pointb.transform.position.z + 1))
                     if (transform.position.z >= (pointb.transform.position.z - 1))
                        if (pB) {
                           pB = false;
                           pA = false;
                           pC = true;
                           pD = false;
                        }
            if (transform.position.x <= (pointc.transform.position.x + 1))
               if (transform.position.x >= (pointc.transform.position.x - 1))
                  if (transform.position.z <= (pointc.transform.position.z + 1))
                     if (transform.position.z >= (pointc.transform.position.z - 1))
                        if (pC) {
                           pB = false;
                           pA = false;
                           pC = false;
                           pD = true;
                        }
            if (transform.position.x <= (pointd.transform.position.x + 1))
               if (transform.position.x >= (pointd.transform.position.x - 1))
                  if (transform.position.z <= (pointd.transform.position.z + 1))
                     if (transform.position.z >= (pointd.transform.position.z - 1))
                        if (pD) {
                           // Reaching pointd sends the patrol back to pointa, closing the loop.
                           pB = false;
                           pA = true;
                           pC = false;
                           pD = false;
                        }
         }
      }
   }

}
