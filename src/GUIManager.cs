/*
 * Drives the game's screens from GameManager's shared mainstate: button handlers and the Escape
 * key write the state, and Update reads it each frame to show the one matching panel and hide the
 * rest. Handlers also set Time.timeScale and AudioListener.pause, load scenes by build index, play
 * SoundManager clicks and request interstitial ads through Adsapi. It keeps the round's spear and
 * target counts, copied from LevelManager, and ends the round when spears run out. Level unlock
 * progress is kept in PlayerPrefs under UnlockedLevels, read once in Start and raised by
 * MissionComplete.
 */
using UnityEngine;
using UnityEngine.UI;



public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so Instance returns whichever GUIManager woke last.
    /// </summary>
    static private GUIManager instance = null;
    public Text Instructiontext;
    public Text spears;
    public Text time;
    public Text targetS;
    public GameObject loadingImg;
    public GameObject levelsObj, targetsObj;
    public GameObject mainMenuObj;
    public GameObject gameHUDObj;
    public GameObject pauseObj;
    public GameObject gameOverObj;
    public GameObject OptionsObj;
    public GameObject quitObj;

    public GameObject MissioncompleteObj;
    public GameObject TiltButton, TouchButton;
    public GameObject[] gameOverReasons;
    /// <summary>
    /// Highest unlocked level index; lock overlays 0 through this value are hidden, so 0 still
    /// opens one level.
    /// </summary>
    public int levels;

    /// <summary>
    /// Needs more than levels entries, because the unlock loops include index levels itself.
    /// </summary>
    public GameObject[] lockTextures;

    /// <summary>
    /// onShoot sets spearsEnd and clears the other two; OnRestart and OnPlayBtn clear all three.
    /// </summary>
    public bool timeUp, fishSwam, spearsEnd;
    public int spearsRemaining, targetsRemaining;
    int unlocking;


    static public GUIManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
       // Asks Adsapi for an interstitial each time this object wakes.
       Adsapi.Instance.HeyZapShowInterstitial();
        instance = this;
        // A global setting, so the screen stays awake even after this object is gone.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Start()
    {
        // Default 0 means a fresh install hides only lock overlay 0.
        levels = PlayerPrefs.GetInt("UnlockedLevels",0);
        
        AudioListener.pause = false;
    }
    
    public void OnPlayInMenu()
    {

        SoundManager.Instance.s1[0].Play();
        AudioListener.pause = false;
      
        // Only sets the state; Update shows the level-select panel on its next run.
        GameManager.Instance.mainstate = GameManager.MainStates.LEVEL;

        // Inclusive bound: with levels = 2, overlays 0, 1 and 2 are hidden. Nothing here shows an
        // overlay again.
        for(int i =0; i <= levels; i++)
        {
            lockTextures[i].SetActive(false);
        }
        

}
    public void OnOptions()
    {
        SoundManager.Instance.s1[0].Play();
        // Default 1 means touch is assumed until OnTilt stores 0.
        if (PlayerPrefs.GetInt("Controls",1) == 0)
        {
            TiltButton.SetActive(true);
            TouchButton.SetActive(false);
        }
        else
        {
            TiltButton.SetActive(false);
            TouchButton.SetActive(true);
        }
        SoundManager.Instance.onButtonClick();
        GameManager.Instance.mainstate = GameManager.MainStates.OPTIONS;
    }
    public void OnNext()
    {
        SoundManager.Instance.s1[0].Play();
        // Time stays frozen after this. In this class only OnRestart, OnResume and OnPlayBtn set
        // timeScale back to 1.
        Time.timeScale = 0f;
        Application.LoadLevel(1);
        OnPlayInMenu();
    }

    public void MoreApps()
	{
		SoundManager.Instance.s1[0].Play();
		
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
		
	}

	public void share()
	{
		SoundManager.Instance.s1[0].Play();
		SocialNetworks.ShareURL("Thief vs Police Shooting", "https://play.google.com/store/apps/details?id=com.example.thiefpolice.free");
	}

	public void Rate()
	{
		SoundManager.Instance.s1[0].Play();
	}

    public void onShoot()
    {
        // The counter is shown before the check, so -1 is what is displayed when the round ends.
        spears.text = "" + spearsRemaining;
        // Zero spears left is still playable; the round ends only after a caller has taken the
        // count below zero, e.g. 0 and then one more shot gives -1.
        if(spearsRemaining < 0)
        {
            spearsEnd = true;
            timeUp = false;
            fishSwam = false;
            GameOver();
        }
    }

    public void OnQuit()
    {
        SoundManager.Instance.s1[0].Play();
        Application.Quit();
    }

    public void OnQuitInGame()
    {
        SoundManager.Instance.s1[0].Play();
        // Time stays frozen here as well; OnPlayBtn, OnRestart or OnResume set it back to 1.
        Time.timeScale = 0f;
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        loadingImg.SetActive(true);
        // Scene 2 is also the scene OnPlayBtn loads; the state set above decides which panel
        // Update shows.
        Application.LoadLevel(2);
        AudioListener.pause = false;
    }
    public void OnHomeLevelCF()
    {
        // Same as OnQuitInGame, but it targets level select and does not show the loading image.
        Time.timeScale = 0f;
        GameManager.Instance.mainstate = GameManager.MainStates.LEVEL;
        Application.LoadLevel(2);
        AudioListener.pause = false;
        // Same inclusive unlock loop as OnPlayInMenu.
        for (int i = 0; i <= levels; i++)
        {
            lockTextures[i].SetActive(false);
        }
    }

    public void soundoninquit()
    {
        SoundManager.Instance.m1[0].Play();
    }

    /// <summary>
    /// Reloads the active scene and resets the round: flags cleared, time running, state GAME,
    /// counters copied from LevelManager.Instance.
    /// </summary>
    public void OnRestart()
    {
        AudioListener.pause = false;
        timeUp = false;
        spearsEnd = false;
        fishSwam = false;

        SoundManager.Instance.s1[0].Play();
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;

        // Counters restart from LevelManager's totals, e.g. spears 10 is shown as "10".
        spearsRemaining = LevelManager.Instance.spears;
        spears.text = "" + spearsRemaining;
        targetsRemaining = LevelManager.Instance.targets;
        targetS.text = "" + targetsRemaining;



    }


    public void OnResume()
    {
        AudioListener.pause = false;
        SoundManager.Instance.s1[0].Play();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Freezes gameplay and silences all audio through the global listener pause; OnResume undoes
    /// both.
    /// </summary>
    public void OnPause()
    {

        AudioListener.pause = true;

        Time.timeScale = 0f;
        GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
        Debug.Log(Time.timeScale);
      
        Adsapi.Instance.HeyZapShowInterstitial();
    }
    public void ShowAd()
    {
        Adsapi.Instance.HeyZapShowInterstitial();

    }

  
    /// <summary>
    /// Time is not stopped here; only the state changes, Update shows the game-over panel on its
    /// next run, and the ad follows 0.8 s later through Invoke on this object.
    /// </summary>
    public void GameOver()
    {
     
        GameManager.Instance.mainstate = GameManager.MainStates.GAMEOVER;
        Invoke("ShowAdGO", 0.8f);
    }
    public void ShowAdGO()
    {
        Adsapi.Instance.HeyZapShowInterstitial();
    }
    /// <summary>
    /// For levels 0 to 4, both the stored value and the field go up by one, e.g. 2 becomes 3. At 5
    /// the field becomes 6, and at 6 or more nothing changes.
    /// </summary>
    public void MissionComplete()
    {
        GameManager.Instance.mainstate = GameManager.MainStates.MISSIONCOMPLETE;
       Debug.Log(levels);
        if (levels == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevels", levels+1);
            levels = 1;
        }
        else if (levels == 1)
        {
            PlayerPrefs.SetInt("UnlockedLevels", levels+1);
            levels = 2;
        }
        else if (levels == 2)
        {
            PlayerPrefs.SetInt("UnlockedLevels", levels + 1);
            levels = 3;
        }
        else if (levels == 3)
        {
            PlayerPrefs.SetInt("UnlockedLevels", levels + 1);
            levels = 4;
        }
        else if (levels == 4)
        {
            PlayerPrefs.SetInt("UnlockedLevels", levels + 1);
            levels = 5;
        }
        else if (levels == 5)
        {
            // Stores 5 rather than levels + 1, so a later Start reads 5 even though the field is 6
            // for the rest of this session.
            PlayerPrefs.SetInt("UnlockedLevels", levels);
            levels = 6;
        }
        Invoke("ShowAdGO", 0.8f);
    }

    
    public void OnPlayBtn()
    {

        // Shows the loading image and hides target objects 0 to 5 before scene 2 loads.
        loadingImg.SetActive(true);
        targetsObj.SetActive(false);
        // LevelManager.Instance.target must have at least six entries.
        LevelManager.Instance.target[0].SetActive(false);
        LevelManager.Instance.target[1].SetActive(false);
        LevelManager.Instance.target[2].SetActive(false);
        LevelManager.Instance.target[3].SetActive(false);
        LevelManager.Instance.target[4].SetActive(false);
        LevelManager.Instance.target[5].SetActive(false);


        SoundManager.Instance.s1[0].Play();
        GameManager.Instance.mainstate = GameManager.MainStates.GAME;
        Time.timeScale = 1f;

        // Counters and their labels are filled before the scene load is requested.
        spearsRemaining = LevelManager.Instance.spears;
        targetsRemaining = LevelManager.Instance.targets;

        spears.text = "" + spearsRemaining;
        targetS.text = "" + targetsRemaining;
        SoundManager.Instance.onButtonClick();
        Application.LoadLevel(2);

        timeUp = false;
        spearsEnd = false;
        fishSwam = false;

    }

    /// <summary>
    /// Saves 0 to Controls, the value OnOptions reads to pick which button to show; OnTOuch saves
    /// 1.
    /// </summary>
    public void OnTilt()
    {
        PlayerPrefs.SetInt("Controls", 0);
        TiltButton.SetActive(true);
        TouchButton.SetActive(false);
        Debug.Log("Tilt Settings");
    }

    public void OnTOuch()
    {
        PlayerPrefs.SetInt("Controls", 1);
        TiltButton.SetActive(false);
        TouchButton.SetActive(true);
        Debug.Log("Touch Settings");
    }

    public void BackTOMenu()
    {
        SoundManager.Instance.s1[0].Play();
        GameManager.Instance.mainstate = GameManager.MainStates.MENU;
    }

    /// <summary>
    /// Escape is handled before the panel sync, so an Escape during GAME shows the pause panel in
    /// this same frame.
    /// </summary>
    void Update()
    {
        // Only the first matching branch runs, so one press moves exactly one step: MENU to QUIT,
        // GAME to PAUSE, OPTIONS or LEVEL to MENU. PAUSE, GAMEOVER, MISSIONCOMPLETE and QUIT
        // ignore Escape.
        if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.MENU)
        {

            GameManager.Instance.mainstate = GameManager.MainStates.QUIT;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.GAME)
        {
            Debug.Log("ingame");
            // OnPause sets PAUSE again and also freezes time, pauses audio and requests an ad.
            GameManager.Instance.mainstate = GameManager.MainStates.PAUSE;
   
               OnPause();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && GameManager.Instance.mainstate == GameManager.MainStates.LEVEL)
        {
            GameManager.Instance.mainstate = GameManager.MainStates.MENU;
        }



        // Each branch activates one of eight panels and hides the other seven. Most branches run
        // only while their own panel is inactive, which is once per state change. PAUSE and
        // GAMEOVER have no such check and rewrite all eight every frame. START matches no branch.
        if (GameManager.Instance.mainstate == GameManager.MainStates.MENU && mainMenuObj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(true);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            levelsObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.LEVEL && levelsObj.activeSelf == false)
        {

            levelsObj.SetActive(true);
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
      

        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAME && gameHUDObj.activeSelf == false)
        {

            gameHUDObj.SetActive(true);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            levelsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.PAUSE)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(true);
            MissioncompleteObj.SetActive(false);
            levelsObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.GAMEOVER)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(true);
            OptionsObj.SetActive(false);
            levelsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.MISSIONCOMPLETE && MissioncompleteObj.activeSelf == false)
        {

            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            MissioncompleteObj.SetActive(true);
            pauseObj.SetActive(false);
            gameOverObj.SetActive(false);
            OptionsObj.SetActive(false);
            levelsObj.SetActive(false);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.OPTIONS && OptionsObj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            levelsObj.SetActive(false);
            OptionsObj.SetActive(true);
            quitObj.SetActive(false);
        }
        else if (GameManager.Instance.mainstate == GameManager.MainStates.QUIT && quitObj.activeSelf == false)
        {
            gameHUDObj.SetActive(false);
            mainMenuObj.SetActive(false);
            pauseObj.SetActive(false);
            MissioncompleteObj.SetActive(false);
            gameOverObj.SetActive(false);
            levelsObj.SetActive(false);
            OptionsObj.SetActive(false);
            quitObj.SetActive(true);
        }

    }
}
