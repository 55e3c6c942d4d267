using UnityEngine;

public class Obstacle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Border")
        {
            // Obstacles that reach the border remove themselves so spawned copies do not pile up.
            Destroy(gameObject);
        }
    }

}
