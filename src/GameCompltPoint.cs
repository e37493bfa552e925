/*
 * Ends the mission when the player enters this trigger: it shows mission complete through
 * GUIManager, stops time and disables the AI and shooting components on police, dogs and police
 * guns. Those objects are gathered by tag once, in Start.
 */
using UnityEngine;

public class GameCompltPoint : MonoBehaviour
{


		private static GameCompltPoint instance;
		public GameObject[] police;
		public GameObject[] dogs;
		public GameObject[] policeGun;
		public GameObject[] vp_SimpleAITurret;
		public static GameCompltPoint Instance {
				get {
						return instance;
				}
		}
		void Awake ()
		{
				instance = this;
	
		}

	
		void Start ()
		{
				// Only objects carrying these tags at Start are collected, so ones spawned later
				// stay enabled.
				police = GameObject.FindGameObjectsWithTag ("police");
				dogs = GameObject.FindGameObjectsWithTag ("Enemy");
				policeGun = GameObject.FindGameObjectsWithTag ("PW");
		}
	


		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "Player") {
						GUIManager.Instance.MissionComplete ();
						// A timeScale of 0 halts deltaTime-driven movement and timers across the
						// scene.
						Time.timeScale = 0;
						foreach (GameObject p in police) {
								p.GetComponent<policeAI> ().enabled = false;
						}
						foreach (GameObject p in dogs) {
								p.GetComponent<EnemyAI> ().enabled = false;
						}
						foreach (GameObject p in policeGun) {
								// The PW-tagged objects have both their shooter and their turret
								// components disabled.
								p.GetComponent<vp_Shooter> ().enabled = false;
						}
						foreach (GameObject p in policeGun) {
								p.GetComponent<vp_SimpleAITurret> ().enabled = false;
						}
				}
		}
}
