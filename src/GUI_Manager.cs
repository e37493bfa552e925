/*
 * Runs the main menu: it switches between the main, options, level-select and quit panels, unlocks
 * level buttons from saved progress, starts levels and toggles all audio. Awake publishes a static
 * Instance for other scripts, and most buttons play the first SoundLibrary clip as a click.
 */
using UnityEngine;

public class GUI_Manager : MonoBehaviour {

	public GameObject main_menuHolder;
	public GameObject option_MenuHolderOn;
	public GameObject option_MenuHolderOff;
	public GameObject level_MenuHolder;
	public GameObject Quit_menu;
	public GameObject soundOn;
	public GameObject soundOff;
	public GameObject loadingImage;

	public GameObject[] levelLock;
	public int unlockedLevels = 0;
	public int isComplete;

	/// <summary>
	/// Holds whichever GUI_Manager ran Awake last and is null until one has.
	/// </summary>
	private static GUI_Manager instance;
	public GameObject levelMenu;
	public GameObject[] enemies;

	public static GUI_Manager Instance {
				get {
						return instance;
				}
		}

	void Awake(){
		instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		// Reads progress from the unlockedLevels PlayerPrefs key, defaulting to 0 so only the
		// first level is open.
		unlockedLevels = PlayerPrefs.GetInt ("unlockedLevels", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape opens the quit prompt only while the main menu panel is showing.
		if (Input.GetKeyDown (KeyCode.Escape) && main_menuHolder.activeSelf)
			OnQuit ();
	}
	
	/// <summary>
	/// Each level button saves its number under the Level key and loads build scene number plus
	/// one; level 1 only does these two steps, without loading image, levelno or click.
	/// </summary>
	public void OnPlaybtnLevel_1()
	{
		PlayerPrefs.SetInt ("Level",1);
		Application.LoadLevel (2);
	}

	public void OnPlaybtnLevel_2()
	{
		loadingImage.SetActive (true);
		// levelno is written to the LevelManagerold instance before the scene load starts.
		LevelManagerold.Instance.levelno = 2;	
		PlayerPrefs.SetInt ("Level",2);
		SoundLibrary.Instance.sounds [0].Play ();
		Application.LoadLevel (3);
	}
	
	public void OnPlaybtnLevel_3()
	{
		loadingImage.SetActive (true);
		LevelManagerold.Instance.levelno = 3;
		PlayerPrefs.SetInt ("Level",3);
		SoundLibrary.Instance.sounds [0].Play ();
		Application.LoadLevel(4);
	}
	
	public void OnPlaybtnLevel_4()
	{	loadingImage.SetActive (true);
		LevelManagerold.Instance.levelno = 4;
		PlayerPrefs.SetInt ("Level",4);
		SoundLibrary.Instance.sounds [0].Play ();
		Application.LoadLevel(5);
	}

	public void OnPlaybtnLevel_5()
	{	
		loadingImage.SetActive (true);
		LevelManagerold.Instance.levelno = 5;
		PlayerPrefs.SetInt ("Level",5);
		SoundLibrary.Instance.sounds [0].Play ();
		Application.LoadLevel(6);
	}

	public void OnPlaybtnLevel_6()
	{	loadingImage.SetActive (true);
		LevelManagerold.Instance.levelno = 6;
		PlayerPrefs.SetInt ("Level",6);
		SoundLibrary.Instance.sounds [0].Play ();
		Application.LoadLevel(7);
	}


	public void MoreApps()
	{
	}
	public void share()
	{
	}

	public void OnQuit(){
		Quit_menu.SetActive (true);
		SoundLibrary.Instance.sounds [0].Play ();
		}

	public void QuitYes()
	{
		Application.Quit ();
		SoundLibrary.Instance.sounds [0].Play ();
	}
	
	public void QuitNo()
	{	
		SoundLibrary.Instance.sounds [0].Play ();
		Quit_menu.SetActive (false);
	}
	
	/// <summary>
	/// Both option methods hide the main and level panels; ON and OFF choose which of the two
	/// option panels is shown.
	/// </summary>
	public void optionMenuON()
	{
		SoundLibrary.Instance.sounds [0].Play ();
		main_menuHolder.SetActive (false);
		option_MenuHolderOn.SetActive (true);
		option_MenuHolderOff.SetActive (false);
		level_MenuHolder.SetActive (false);
	}

	public void optionMenuOFF()
	{
		main_menuHolder.SetActive (false);
		option_MenuHolderOn.SetActive (false);
		option_MenuHolderOff.SetActive (true);
		level_MenuHolder.SetActive (false);
	}

	public void Back()
	{
		SoundLibrary.Instance.sounds [0].Play ();
		main_menuHolder.SetActive (true);
		option_MenuHolderOn.SetActive (false);
		option_MenuHolderOff.SetActive (false);
		level_MenuHolder.SetActive (false);
	}


	public void Levels()
	{
		SoundLibrary.Instance.sounds [0].Play ();
		main_menuHolder.SetActive (false);
		option_MenuHolderOn.SetActive (false);
		level_MenuHolder.SetActive (true);
		// Hides lock overlays at indices 0 through unlockedLevels, so unlockedLevels 2 opens the
		// first three levels; locks are never shown again here.
		for (int i =0; i< levelLock.Length; i++){
			if (i <= unlockedLevels){
				levelLock[i].SetActive (false);
				
			}
		}
	}

	public void ToggelAudio () {
		// AudioListener.pause pauses all audio, so the click plays before pausing, and the on and
		// off icons swap to match the new state.
		if (AudioListener.pause == false) {
			
			SoundLibrary.Instance.sounds [0].Play ();
			soundOn.gameObject.SetActive (false);
			soundOff.gameObject.SetActive (true);				
			AudioListener.pause = true;
		} else {
			SoundLibrary.Instance.sounds [0].Play ();
			soundOn.gameObject.SetActive (true);
			soundOff.gameObject.SetActive (false);
			AudioListener.pause = false;
			}
		}
	}
