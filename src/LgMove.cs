using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves objects for other scripts, started as coroutines.
/// </summary>
public class LgMove : MonoBehaviour {
    // Moves the object toward end by step each frame until it is there, then calls onDone.
    public IEnumerator MoveOverSpeed(GameObject objectToMove, Vector3 end, float step, Action onDone) {
        while (objectToMove.transform.position != end) {
            objectToMove.transform.position = Vector3.MoveTowards(objectToMove.transform.position, end, step);
            yield return null;
        }
        onDone();
    }
}
