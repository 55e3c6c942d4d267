using UnityEngine;

public class BackgroundMovement : MonoBehaviour
{
    public GameObject player;
    public GameObject Background;
    public GameObject Prev_Background;
    public float BckLength;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once the player passes a point near the front background, the rear one jumps ahead by
        // BckLength, so two tiles leapfrog endlessly.
        if (player.transform.position.x > Background.transform.position.x - BckLength / 3.25)
        {
            GameObject temp = Prev_Background;
            Prev_Background = Background;
            temp.transform.position += new Vector3(BckLength, 0, 0);
            Background = temp;
        }
    }
}
