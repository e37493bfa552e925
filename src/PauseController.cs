/*
 * Drives the pause menu and scene reloads, and every button plays sound 0 first. PauseBtn sets the
 * Pause flag, and Update then keeps the menu shown and sounds 0 to 2 paused every frame until
 * ResumeBtn clears it. Pause and resume also hide or show the pause button held by
 * LevelManagerold, so that instance must exist.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
    private static PauseController instance;
    public static PauseController Instance
    {
        get
        {
            return instance;
        }
    }
    public int mainMenuSceneIndex;
    public GameObject pauseMenu;
    public bool Pause;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {


        if (Pause == true)
        {
            
            pauseMenu.SetActive(true);
            SoundLibrary.Instance.sounds[0].Pause();
            SoundLibrary.Instance.sounds[1].Pause();
            SoundLibrary.Instance.sounds[2].Pause();
        }
    }

    public void Restart()
    {
        SoundLibrary.Instance.sounds[0].Play();
        pauseMenu.SetActive(false);
        // Time scale is restored first because it persists into the reloaded scene.
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void PauseBtn()
    {
        LevelManagerold.Instance.pauseBtn.SetActive(false);
        SoundLibrary.Instance.sounds[0].Play();
        SoundLibrary.Instance.sounds[4].Pause();
        Pause = true;

    }

    public void ResumeBtn()
    {
        SoundLibrary.Instance.sounds[0].Play();
        SoundLibrary.Instance.sounds[4].Play();
        Pause = false;
        pauseMenu.SetActive(false);
        LevelManagerold.Instance.pauseBtn.SetActive(true);
    }

    public void HomeBtn()
    {
        SoundLibrary.Instance.sounds[0].Play();
        Application.LoadLevel(1);
    }


}
