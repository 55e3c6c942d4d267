/*
 * Pausing shows the pause canvas and freezes time at scale 0; resuming, going home and restarting
 * each restore scale 1 because timeScale carries into the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Pause : MonoBehaviour
{
    [SerializeField] public GameObject pause_canvas;


    public void Set_Pause()
    {
        pause_canvas.SetActive(true);
        Time.timeScale = 0;
    }

    public void UnSet_Pause()
    {
        pause_canvas.SetActive(false);
        Time.timeScale = 1;
    }

    public void Go_Home()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Menu");
    }

    public void Restart() 
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("EndlessMode");
    }
}
