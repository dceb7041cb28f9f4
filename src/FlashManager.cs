/*
 * Acts as a splash timer. It turns vsync off, targets 60 fps, counts timeLeft down each frame and
 * loads the Menu scene once the value drops below zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FlashManager : MonoBehaviour {
    public float timeLeft;
    
    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update () {
        timeLeft -= Time.deltaTime;
        if(timeLeft < 0)
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
