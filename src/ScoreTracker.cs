/*
 * Counts survival time as the score while the run lasts, and after game over saves the score to
 * PlayerPrefs if it beats the stored high score.
 */
using UnityEngine;
using TMPro;



public class ScoreTracker : MonoBehaviour
{
    public TextMeshProUGUI Score_text;
    public PlayerMovement player;
    public float score;
    public TextMeshProUGUI HighScore_text;
    // Start is called before the first frame update
    void Start()
    {
        HighScore_text.text = PlayerPrefs.GetInt("HighScore",0).ToString();
        Score_text.text = "0";
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.gameOver)
        {
            // This adds one point per second of game time, so 12.7 seconds displays as 12.
            score += 1f * Time.deltaTime;
            Score_text.text = ((int) score).ToString();
        }
        else
        {
            if (score > PlayerPrefs.GetInt("HighScore",0))
            {
                PlayerPrefs.SetInt("HighScore",(int) score);
                HighScore_text.text = ((int) score).ToString();
            }
        }
    }

}
