using UnityEngine;

public class Border : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collider) { 
    
        // Background and player colliders are left alone; anything else touching the border is
        // removed.
        if(collider.tag != "Background" && collider.tag != "Player")
        {
            Destroy(collider.gameObject);
        }
    }

}
