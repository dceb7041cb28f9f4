/*
 * A left-half player that switches between two lanes, near the left screen edge and just left of
 * center. It moves on the A key or on a touch in the left half of the screen. The first input
 * hides both tap hints. A collision starts the camera shake, which leads to game over, and stops
 * all input.
 */
using UnityEngine;

public class NinjaController : MonoBehaviour {
    private float positionLeft;
    private float positionRight;
    private int firstCount = 0;
    public float leftPadding;
    public float rightPadding;
    private Boundries bound;
    public GameObject leftTap;
    public GameObject rightTap;

    bool inRight = true;
    bool isAlive = true;

	// Use this for initialization
	void Awake () {

        bound = GameObject.Find("Support").GetComponent<Boundries>();
        // This reads bounds computed in Boundries.Awake; if this Awake runs first, those fields
        // are still 0.
        positionLeft = bound.leftBound+leftPadding;
        // The right lane sits rightPadding to the left of x 0, the center of the screen.
        positionRight = 0- rightPadding;
        // inRight starts true, so this first jump puts the ninja in the left lane with no
        // rotation.
        jump();
		FindObjectOfType<AudioManager>().Play("footstep");
		// Called once per ninja Awake, which advances AdManager's banner counter.
		GameObject.Find("AdManager").GetComponent<AdManager>().showBanner();
    }
	
	// Update is called once per frame
	void Update () {
		if (isAlive) {
			if (Input.GetKeyDown (KeyCode.A)) {
				jump ();
				textDisable ();
			}

			if (Input.touchCount > 0) {
				for (var i = 0; i < Input.touches.Length; i++) {
					var tch = Input.touches [i];

					switch (tch.phase) {
					case TouchPhase.Began:
						float h = tch.position.x;
						if (h < Screen.width / 2f) {
							jump ();
							textDisable ();
							// Returning after the first qualifying touch means several touches in
							// one frame give only one jump.
							return;
						}
						break;

					}
				}
			}
		}
	}
    public void jump() {
		FindObjectOfType<AudioManager>().Play("jumpninja");
        if (inRight == true) {
            inRight = false;
            transform.position = new Vector3(positionLeft,transform.position.y,transform.position.z);
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (inRight == false) {
            inRight = true;
            transform.position = new Vector3(positionRight, transform.position.y, transform.position.z);
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
    }

    void textDisable()
    {
        // firstCount makes the hints hide only once.
        if (firstCount == 0)
        {
            leftTap.SetActive(false);
            rightTap.SetActive(false);
            firstCount++;
        }
    }

    void OnCollisionEnter2D(Collision2D collision){
        GameObject.Find("Shake").GetComponent<CameraShake>().Shake();
        // This stops input; the shake has already scheduled the scene change.
        isAlive = false;
		FindObjectOfType<AudioManager>().Play("collision");
    }
    

}
