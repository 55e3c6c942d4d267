using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float Speed;

    public PlayerMovement player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.gameOver)
        {
            // Movement scales by deltaTime, so Speed is in units per second and scrolling stops at
            // game over.
            transform.position += new Vector3 ((Speed * Time.deltaTime), 0, 0);
        }
    }
}
