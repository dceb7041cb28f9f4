/*
 * A pickup that calls the score manager's addScore and plays the coin sound on its first trigger
 * contact, then marks itself collected through the animator state.
 */
using UnityEngine;

public class CollectorCon : MonoBehaviour {
    private Animator ani;
    private ScoreManager sm;

	void Awake () {
        ani = gameObject.GetComponent<Animator>();
        sm = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
	}
	
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(ani.GetInteger("state") != 1)
        {
            sm.addScore();
			FindObjectOfType<AudioManager>().Play("coin");
        }
        // The state is set after the check, so later contacts do not score again.
        ani.SetInteger("state", 1);
    }
}
