/*
 * Holds a score that SaveScore writes to PlayerPrefs under coins, and formats second counts as
 * mm:ss text.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    static private ScoreManager instance = null;
    public int score;

    string timeString;


    static public ScoreManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Pads minutes and seconds below 10 independently: 125 gives 2 and 5, so "02:05", and 725
    /// gives "12:05". Minutes are not capped, so 6000 gives "100:00".
    /// </summary>
    public string GetTimeString(int seconds)
    {

        int min = seconds / 60;
        int sec = seconds % 60;

        if (sec < 10 && min < 10)
        {
            timeString = "0" + min.ToString() + ":" + "0" + sec.ToString();
        }
        else if (sec > 9 && min < 10)
        {
            timeString = "0" + min.ToString() + ":" + sec.ToString();
        }
        else if (sec < 10 && min > 9)
        {
            timeString = min.ToString() + ":" + "0" + sec.ToString();
        }
        else
        {
            timeString = min.ToString() + ":" + sec.ToString();
        }


        return timeString;



    }


    public void UpdateScore()
    {


    }

    public void SaveScore()
    {
        PlayerPrefs.SetInt("coins", score);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
