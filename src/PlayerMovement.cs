using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public GameObject GameOverPanel;
    public float PlayerVelocity;
    public Rigidbody2D body;
    public bool gameOver;
    public int state;
    public bool held;
    // Start is called before the first frame update
    void Start()
    {
        state = 0;
        body = GetComponent<Rigidbody2D>(); 
    }

    private void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            // The upward force is applied every physics step while held; returning skips the
            // release check for that step.
            body.AddForce(new Vector2(0, 50), ForceMode2D.Force);
            held = true;
            return;
        }

        // GetMouseButtonUp misses frames with no physics step.
        if (held)
        {
            held = false;
            // On release the velocity is scaled by PlayerVelocity, e.g. 0.5 halves the rise speed.
            body.velocity *= PlayerVelocity;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Any trigger contact but the pickup ends the run, and kinematic mode stops gravity and
        // forces from moving the body.
        if (collider.GetComponent<Extras>() != null)
        {
            return;
        }
        gameOver = true;
        body.isKinematic = true;
        GameOverPanel.SetActive(true);
    }

    public void BackToMainMenu()
    {
        SceneManager.LoadScene("Menu");
    }

    public void Restart()
    {
        SceneManager.LoadScene("EndlessMode");
    }
}
