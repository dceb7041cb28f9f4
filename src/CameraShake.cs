/*
 * Jitters a transform around its resting position for a short time after a hit, then loads the
 * game over scene. Shake calls stop on the speed controller, starts the timer and schedules the
 * scene load. Update applies the random offsets while the timer runs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CameraShake : MonoBehaviour {
    public Transform camTransform;

    public float shakeAmount = 0.7f;
    public float decreaseFactor=1.0f;
    public SpeedController sp;
    Vector3 originalPos;

    private float shakeDuration;
    void Awake() {
        if (camTransform == null) {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }
    
    void OnEnable() {
        // The resting position is captured on enable, and Update returns the transform to it once
        // the timer runs out.
        originalPos = camTransform.localPosition;
    }

    void Update() {
        if (shakeDuration > 0) {
            camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeAmount;

            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
    
    public void Shake() {
        sp.stop();
        // With decreaseFactor at 1, the shake lasts about 0.8 s and ends as the scheduled load
        // fires.
        shakeDuration = 0.8f;
        Invoke("overTheGame",shakeDuration);
    }

    private void overTheGame() {
        Application.LoadLevel("GameOver");
    }
    
    
} //CamerShake
