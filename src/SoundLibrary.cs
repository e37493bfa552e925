using UnityEngine;

/// <summary>
/// Shares an inspector-set array of audio sources through a static reference. The last Awake wins.
/// </summary>
public class SoundLibrary : MonoBehaviour {
    public AudioSource[] sounds;
    private static SoundLibrary instance = null;

    public static SoundLibrary Instance {
        get { return instance; }
    }

    public void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
