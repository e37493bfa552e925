/*
 * Plays and mutes the game's audio. s1 holds effects played by index, and m1 holds music whose
 * mute follows the saved music preference. The on/off buttons show the opposite action. Sound
 * on/off pauses all audio through the global listener and is not saved.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource[] s1, m1;
    public AudioClip[] c1;
    public GameObject musciOffButton, soundOffButton,
               musciOnButton, soundOnButton;
    public int musicState = 1, soundState = 1;
    private static SoundManager instance = null;

    public static SoundManager Instance
    {
        get { return SoundManager.instance; }
    }

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        MusicOnOff();
        Invoke("RAdioINgame", 2.0f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SoundON()
    {
        soundOffButton.SetActive(true);
        soundOnButton.SetActive(false);
        AudioListener.pause = false;
    }

    public void SoundOFF()
    {

        AudioListener.pause = true;
        soundOffButton.SetActive(false);
        soundOnButton.SetActive(true);
    }

    public void MusicON()
    {
       
        PlayerPrefs.SetInt("music", 1);

        musciOffButton.SetActive(true);
        musciOnButton.SetActive(false);
        MusicOnOff();
    }

    public void MusicOFF()
    {
        PlayerPrefs.SetInt("music", 0);
        musciOffButton.SetActive(false);
        musciOnButton.SetActive(true);
        MusicOnOff();
    }

    /// <summary>
    /// Only the muted branch sets the buttons; MusicON sets them for the unmuted case, so a Start
    /// with music on leaves them as placed in the scene.
    /// </summary>
    public void MusicOnOff()
    {
        musicState = PlayerPrefs.GetInt("music", 1);
        if (musicState == 1)
        {
            for (int i = 0; i < m1.Length; i++)
            {
                Instance.m1[i].mute = false;
            }
        }
        else
        {
            for (int i = 0; i < m1.Length; i++)
            {
                Instance.m1[i].mute = true;
            }

            musciOffButton.SetActive(false);
            musciOnButton.SetActive(true);
        }
    }

    public void RAdioINgame()
    {
    }

    public void BodyHit()
    {
        // The int overload excludes the upper bound, so this always yields 5.
        int ranHit = Random.Range(5, 6);
        s1[ranHit].Play();
    }

    public void Death()
    {
        s1[1].Play();
    }


    public void EnemyFiringStart()
    {
        // s1 must hold at least eight entries.
        s1[7].Play();
    }

    public void EnemyFiringStop()
    {
        s1[7].Stop();
    }

    public void Explosions()
    {
        s1[6].Play();
    }

    public void onButtonClick()
    {
        Debug.Log("INBUTTONCLICK");

        // Unity's object truth test skips a missing or destroyed source.
        if (s1[0])
        {
            s1[0].Play();
        }
    }


    public void PlayMenu()
    {
        if (!m1[0].isPlaying)
        {
            m1[0].Play();
        }
    }
   
}
