/*
 * Starts the chosen level and runs its countdown, reading the time limit and level index from
 * LevelManager.
 */
using UnityEngine;

public class SceneLevels : MonoBehaviour
{
    public GameObject [] levels;

    public float timestring;
    // Use this for initialization
    void Awake()
    {
        // LevelManager.Instance must already be set when this Awake runs.
        timestring = LevelManager.Instance.time;
    }
    void Start()
    {
        GUIManager.Instance.loadingImg.SetActive(false);
        levels[LevelManager.Instance.currentLevel].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        timestring -= Time.deltaTime;
        if (timestring <= 0 && !GUIManager.Instance.timeUp)
        {
            GUIManager.Instance.timeUp = true;
            GUIManager.Instance.spearsEnd = false;
            GUIManager.Instance.fishSwam = false;
            // The timeUp check keeps GameOver from being called again, and the display then counts
            // down from 1.
            timestring = 1f;
            GUIManager.Instance.GameOver();
        }
        //Display time on UI
        GUIManager.Instance.time.text = string.Empty + ScoreManager.Instance.GetTimeString((int)timestring);
    }
}
