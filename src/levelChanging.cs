/*
 * Starts one of six game levels from button handlers: each records the chosen level index in
 * GUIManager, plays the first SoundManager clip, sets GameManager to GAME, shows the loading image
 * and loads a scene. The scene index is the level index plus two, so level1 stores 0 and loads
 * scene 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelChanging : MonoBehaviour {
	private static levelChanging instance;
	
	public static levelChanging Instance {
		get {
			return instance;
		}
	}
	
	void Awake() {
		// Each Awake overwrites the static reference, so with several copies Instance returns the
		// last one to wake.
		instance = this;
		}
	
	void Start () {
		// Erases every saved PlayerPrefs key whenever this object starts.
		PlayerPrefs.DeleteAll ();
	}
	
	void Update () {
		
	}
	
	public void level1(){
		GUIManager.Instance.levels = 0;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (2);
		// Restores normal time speed, whatever value it had before.
		Time.timeScale = 1;
	}
	
	public void level2(){
		GUIManager.Instance.levels = 1;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (3);
		Time.timeScale = 1;
	}
	
	public void level3(){
		GUIManager.Instance.levels = 2;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (4);
		Time.timeScale = 1;
	}
	
	public void level4(){
		GUIManager.Instance.levels = 3;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (5);
		Time.timeScale = 1;
	}
	
	public void level5(){
		GUIManager.Instance.levels = 4;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (6);
		Time.timeScale = 1;
	}
	
	public void level6(){
		GUIManager.Instance.levels = 5;
		SoundManager.Instance.s1 [0].Play ();
		GameManager.Instance.mainstate = GameManager.MainStates.GAME;
		GUIManager.Instance.loadingImg.SetActive (true);
		Application.LoadLevel (7);
		Time.timeScale = 1;
	}
}
