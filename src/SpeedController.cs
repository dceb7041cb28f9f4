using UnityEngine;

/// <summary>
/// Holds the speed the obstacles rise at. Both spawners get it at Start, and stop() sets both to 0.
/// </summary>
public class SpeedController : MonoBehaviour {
    public float speed;
    private LeftObstacle left;
    private RightObstacle right;

    void Awake() {
        left = GameObject.Find("LeftObstacle").GetComponent<LeftObstacle>();
        right = GameObject.Find("RightObstacle").GetComponent<RightObstacle>();
    }

    void Start() {
        left.setSpeed(speed);
        right.setSpeed(speed);
    }

    public void stop() {
        left.setSpeed(0);
        right.setSpeed(0);
    }
}
