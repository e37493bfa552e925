/*
 * Holds the settings of the level picked from the menu, reached through a static instance set in
 * Awake. Each OnBtn handler writes the target count, level index, spear count and time limit, then
 * shows the GUI targets object and one entry of the target array. SceneLevels reads time and
 * currentLevel from here, and Movement raises targetRan.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    private static LevelManager instance;
    /// <summary>
    /// Returns whichever instance ran Awake last, and is null until one has.
    /// </summary>
    public static LevelManager Instance
    {
        get
        {
            return instance;
        }
    }
    public GameObject [] levelBtns;
    public int btnNum;
    public int targets;
    public int targetRan;
    public int currentLevel;
    public int spears;
    public float time;
    public GameObject[] target;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Movement raises this each time a target finishes its path, and Start is the only place
        // here that clears it.
        targetRan = 0;
    }
   public void OnBtn1()
    {
        targets = 1;
        currentLevel = 0;
        spears = 8;
        time = 80f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[0].SetActive(true);
    }
    public void OnBtn2()
    {
        targets = 2;
        currentLevel = 1;
        spears = 10;
        time = 100f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[1].SetActive(true);
    }
    public void OnBtn3()
    {
        targets = 3;
        currentLevel = 2;
        spears = 12;
        time = 100f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[2].SetActive(true);
    }
    public void OnBtn4()
    {
        targets = 4;
        currentLevel = 3;
        spears = 20;
        time = 100f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[3].SetActive(true);
    }
    public void OnBtn5()
    {
        targets = 5;
        currentLevel = 4;
        spears = 15;
        time = 100f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[4].SetActive(true);
    }
    public void OnBtn6()
    {
        // Button 6 sets seven targets while using level index 5.
        targets = 7;
        currentLevel = 5;
        spears = 25;
        time = 100f;
        GUIManager.Instance.targetsObj.SetActive(true);
        target[5].SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
