/*
 * Converts the screen edges into world coordinates at this object's depth and refreshes them every
 * frame, so other objects can place things flush with the visible area.
 */
using UnityEngine;

public class Boundries : MonoBehaviour {
    public float leftBound;
    public float rightBound;
    public float upBound;
    public float downBound;

    void Awake() {
		// The viewport z is the distance from the camera, taken here as the gap between this
		// object's z and the camera's. Viewport x 0 and 1 are the left and right edges, and y 0
		// and 1 are the bottom and top.
		leftBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, transform.position.z-Camera.main.transform.position.z)).x;
		rightBound = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, transform.position.z- Camera.main.transform.position.z)).x;
		upBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, transform.position.z- Camera.main.transform.position.z)).y;
		downBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, transform.position.z- Camera.main.transform.position.z)).y;
	}

	// Update is called once per frame
	void Update () {
		// Recomputed every frame so readers always see the current camera view.
		leftBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, transform.position.z - Camera.main.transform.position.z)).x;
		rightBound = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, transform.position.z - Camera.main.transform.position.z)).x;
		upBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, transform.position.z - Camera.main.transform.position.z)).y;
		downBound = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, transform.position.z - Camera.main.transform.position.z)).y;
	}

    void Start() {
        // A value of 2 presents a frame on every second vertical blank.
        QualitySettings.vSyncCount = 2;
    }
}
