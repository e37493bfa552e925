using UnityEngine;

/// <summary>
/// Holds the screen state that GUIManager reads each frame.
/// </summary>
public class GameManager : MonoBehaviour
{

    static private GameManager instance = null;

    public enum MainStates  { START, MENU, GAME, GAMEOVER, PAUSE,MISSIONCOMPLETE,OPTIONS,LEVEL,QUIT };
    public MainStates mainstate;
    static public GameManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        // Starts on the main menu whenever this object starts.
        mainstate = MainStates.MENU;
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
