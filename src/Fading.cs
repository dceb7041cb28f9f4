/*
 * Draws a full-screen texture in OnGUI and fades its alpha. By default and after each level load
 * it fades in toward alphaLimit; after BeginFade(1) it fades out to fully opaque.
 */
using UnityEngine;

public class Fading : MonoBehaviour {
    public Texture2D fadeOutTexture;
    public float fadeInSpeed = 0.8f;
    public float fadeOutSpeed = 0.8f;
    [Range(0.0f,1.0f)]
    public float alphaLimit;

    /// <summary>
    /// The negative depth draws this texture over other GUI.
    /// </summary>
    private int drawDepth = -1000;
    private float alpha = 1.0f;
    private int fadeDir = -1;
    

    void OnGUI() {
        if (fadeDir ==1) {
            alpha += fadeDir * fadeOutSpeed * Time.deltaTime;
        }
        else if(alpha > alphaLimit) {
            alpha += fadeDir * fadeInSpeed * Time.deltaTime;
        }
        alpha = Mathf.Clamp01(alpha);
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.depth = drawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }
    
    public float BeginFade(int direction) {
        fadeDir = direction;
        // This returns the fade-out speed, not a duration.
        return (fadeOutSpeed);
    }

    void OnLevelWasLoaded() {
        alpha = 1f;
        BeginFade(-1);
    }
}
