/*
 * A right-half player that mirrors the ninja. Its lanes are leftPadding to the right of center and
 * rightPadding in from the right edge. It switches lanes on the D key or on a touch in the right
 * half of the screen, and a collision starts the shake and stops input.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {
	private float positionLeft;
	private float positionRight;
	public float leftPadding;
    public float rightPadding;
    private int firstCount=0;
	private Boundries bound;
	public GameObject leftTap;
	public GameObject rightTap;

	bool inRight = true;
	bool isAlive = true;

	// Use this for initialization
	void Awake () {

		bound = GameObject.Find ("Support").GetComponent<Boundries> ();
		positionLeft = leftPadding;
		// This needs Boundries.Awake to have run first; otherwise rightBound is still 0.
		positionRight = bound.rightBound -rightPadding;
		// inRight starts true, so the zombie begins in the lane just right of center with no
		// rotation.
		jump ();
	}

	// Update is called once per frame
	void Update () {
        if (isAlive)
        {
			if (Input.GetKeyDown(KeyCode.D))
			{
                jump();
                textDisable();
			}

			if (Input.touchCount > 0)
			{
				for (var i = 0; i < Input.touches.Length; i++)
				{
					var tch = Input.touches[i];

					switch (tch.phase)
					{
						case TouchPhase.Began:
							float h = tch.position.x;
							// The ninja takes touches below the midline and this takes touches
							// above it, so a touch exactly on the midline moves neither player.
							if (h > Screen.width / 2f)
							{
								jump();
                                textDisable();
								// Only the first qualifying touch each frame triggers a jump.
								return;
							}
							break;

					}
				}
			}
		}
	}

    public void jump()
    {
		FindObjectOfType<AudioManager>().Play("jumpzombie");
		if (inRight == true) {
			inRight = false;
			transform.position = new Vector3 (positionLeft, transform.position.y, transform.position.z);
			transform.localRotation = Quaternion.Euler (0, 0, 0);
		} 
		else if(inRight==false) {
			inRight = true;
			transform.position = new Vector3 (positionRight, transform.position.y, transform.position.z);
			transform.localRotation = Quaternion.Euler (0, 180, 0);
		}
	}
    private void textDisable()
    {
        if (firstCount == 0)
        {
            leftTap.SetActive(false);
            rightTap.SetActive(false);
            // The tap hints hide only on the first input.
            firstCount++;
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {
       GameObject.Find("Shake").GetComponent<CameraShake>().Shake();
        // This stops input; the shake has already scheduled the game over scene.
        isAlive = false;
		FindObjectOfType<AudioManager>().Play("collision");
    }
    
}
