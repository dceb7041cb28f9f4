/*
 * Scrolls two cloud layers endlessly across the screen in opposite directions. cloud_0 drifts
 * right and cloud_2 drifts left through LgMove's MoveOverSpeed coroutine. When a leg's callback
 * runs, the cloud jumps to just past the opposite edge and starts its next leg. cloud_1 and
 * cloud_3 are copied onto cloud_0 and cloud_2 every frame, so each pair moves as one.
 */
using UnityEngine;

public class CloudController : MonoBehaviour {
	private GameObject cloud_0;
	private GameObject cloud_1;
	private GameObject cloud_2;
	private GameObject cloud_3;
	private Boundries bound;
	private LgMove move;
	public float speedOne = 1f;
	public float speedTwo = 0.5f;
	// Use this for initialization
	void Awake()
    {
		// The child names must match exactly; if a child is missing, Find returns null and this
		// line throws.
		cloud_0 = gameObject.transform.Find ("cloud_0").gameObject;
		cloud_1 = gameObject.transform.Find ("cloud_1").gameObject;
		cloud_2 = gameObject.transform.Find ("cloud_2").gameObject;
		cloud_3 = gameObject.transform.Find ("cloud_3").gameObject;
		// The bounds and the mover both come from the object named "Support".
		bound = GameObject.Find ("Support").GetComponent<Boundries> ();
		move = GameObject.Find("Support").GetComponent<LgMove>();
		cloud_1.transform.position = cloud_0.transform.position;
		cloud_3.transform.position = cloud_2.transform.position;
	}

	void Start()
    {
		callBackCloud0 ();
		callBackCloud2 ();
	}
	// Update is called once per frame
	void Update () {
		cloud_1.transform.position = cloud_0.transform.position;
		cloud_3.transform.position = cloud_2.transform.position;
	}
	private void callBackCloud0(){
		// The target is the right bound plus the cloud's width, so the cloud is fully off screen
		// before it wraps. Speed times Time.deltaTime is taken once per leg, so it uses the frame
		// time at the moment the leg starts.
		StartCoroutine( move.MoveOverSpeed (cloud_0, new Vector3 (bound.rightBound + cloud_0.GetComponent<Renderer> ().bounds.size.x, cloud_0.transform.position.y, cloud_0.transform.position.z), speedOne * Time.deltaTime,delegate(){ 
			// Moving to the left bound minus the cloud's width puts it just out of view before the
			// next leg begins.
			cloud_0.transform.position = new Vector3 (bound.leftBound- cloud_0.GetComponent<Renderer> ().bounds.size.x, cloud_0.transform.position.y, cloud_0.transform.position.z);
			callBackCloud0 ();}
		));
	}
	private void callBackCloud2(){
		// The mirror of cloud_0: it heads left to just past the left edge, then wraps to just past
		// the right edge.
		StartCoroutine( move.MoveOverSpeed (cloud_2, new Vector3 (bound.leftBound- cloud_2.GetComponent<Renderer> ().bounds.size.x, cloud_2.transform.position.y, cloud_2.transform.position.z), speedTwo * Time.deltaTime,delegate(){ 
			cloud_2.transform.position = new Vector3 (bound.rightBound + cloud_2.GetComponent<Renderer> ().bounds.size.x, cloud_2.transform.position.y, cloud_2.transform.position.z);
			callBackCloud2 ();}
		));
	}
	private void resetCloud0(){
		// Does the same wrap and restart as cloud_0's callback, but can be called at any time.
		cloud_0.transform.position = new Vector3 (bound.leftBound- cloud_0.GetComponent<Renderer> ().bounds.size.x, cloud_0.transform.position.y, cloud_0.transform.position.z);
		callBackCloud0 ();
	}

	private void resetCloud2(){
		cloud_2.transform.position = new Vector3 (bound.rightBound + cloud_2.GetComponent<Renderer> ().bounds.size.x, cloud_2.transform.position.y, cloud_2.transform.position.z);
		callBackCloud2 ();
	}
}
