using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the coins taken and shows the score in the Text on this object.
/// </summary>
public class ScoreManager : MonoBehaviour {
    private Text scoreText;
    private int score;

    void Awake() {
        scoreText = GetComponent<Text>();
        scoreText.text = score.ToString();
    }

    public void addScore() {
        score++;
        scoreText.text = score.ToString();
    }
}
