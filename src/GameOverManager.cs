using UnityEngine;

public class GameOverManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Hides the banner first. This is harmless when no banner was ever made.
		GameObject.Find("AdManager").GetComponent<AdManager>().hideBanner();
        GameObject.Find("AdManager").GetComponent<AdManager>().showInterstitial();
    }

    void Start() {

    }
	// Update is called once per frame
	void Update () {
		
	}
}
