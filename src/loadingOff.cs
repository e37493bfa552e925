using UnityEngine;

public class loadingOff : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hides the picture the level buttons showed; GUIManager.Instance must already exist.
		GUIManager.Instance.loadingImg.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
