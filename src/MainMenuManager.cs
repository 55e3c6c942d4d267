/*
 * Drives the menu: it shows the saved high score, swaps between the main, settings and how-to
 * panels by activating one and hiding the others, quits, or loads the endless-mode scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    [SerializeField] public GameObject settings;
    public GameObject main;
    public GameObject howto;
    public TextMeshProUGUI HighScoretext;
    public Slider slider;
    // Start is called before the first frame update
    public void Start()
    {
        // ScoreTracker saves under this same key; until a score is stored, this shows 0.
        HighScoretext.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
    }
    public void BackToMain()
    {
        settings.SetActive(false);
        howto.SetActive(false);
        main.SetActive(true);
    }

    public void HowTo()
    {
        main.SetActive(false);
        howto.SetActive(true);
    }

    public void OptionMenu()
    {
        main.SetActive(false);
        settings.SetActive(true);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void Play_Game()
    {
        // timeScale is global and persists across scene loads, so it is reset before play starts.
        Time.timeScale = 1;
        SceneManager.LoadScene("EndlessMode");
    }
}
