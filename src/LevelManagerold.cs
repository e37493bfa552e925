/*
 * Tracks win and lose state for a play scene and keeps unlock progress in PlayerPrefs. Start loads
 * the saved level and unlock counts, gathers objects tagged Enemy and restores normal time.
 * LevelComplete saves progress and shows the win panel, and Update polls the player damage handler
 * for failure.
 */
using UnityEngine;

public class LevelManagerold : MonoBehaviour
{
    private static LevelManagerold instance;
    public static LevelManagerold Instance
    {
        get
        {
            return instance;
        }
    }
    public GameObject levelComplete;
    public GameObject levelFail;
    public GameObject[] enemies;
    public int totalEnemies;
    public GameObject pauseBtn;

    public int levelno;
    public bool levelClear;
    public int level;

    public int unlockedLevelsManager;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        levelno = PlayerPrefs.GetInt("Level", 0);
        unlockedLevelsManager = PlayerPrefs.GetInt("unlockedLevels", 0);
        Debug.Log("levelFail");
        level = PlayerPrefs.GetInt("Level", 0);
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        totalEnemies = enemies.Length;
        // Time scale persists across scene loads, so it is set back to normal here.
        Time.timeScale = 1.0f;
        
    }

    public void LevelComplete()
    {
        
        Debug.Log(totalEnemies);
        levelClear = true;
        // At most one level unlocks per call: levelno 3 with 2 unlocked saves 3, while levelno 5
        // with 2 unlocked also saves only 3.
        if (Instance.levelno > unlockedLevelsManager)
        {
            unlockedLevelsManager++;
            PlayerPrefs.SetInt("unlockedLevels", unlockedLevelsManager);
        }
        levelComplete.SetActive(true);//level complete screen enables
        pauseBtn.SetActive(false);
    
       
   

    }
    // Update is called once per frame
    void Update()
    {
       
        if(Application.loadedLevel != 0 &&  vp_FPPlayerDamageHandler.Instance.fail)
        {
            Instance.pauseBtn.SetActive(false);
            levelFail.SetActive(true);
            Debug.Log("levelFail");
            // Clearing the flag shows the fail panel once per failure instead of every frame.
            vp_FPPlayerDamageHandler.Instance.fail = false;

        }
      
               
   
    }

    public void Next()
    {
        Application.LoadLevel(1);
    }

    public void Home()
    {
        Application.LoadLevel(0);
    }

}
