/*
 * A pickup that removes itself on any trigger contact and, for a Player-tagged contact, changes
 * the player's mass according to the player's state.
 */
using UnityEngine;

public class Extras : MonoBehaviour
{
    public PlayerMovement player;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        Destroy(gameObject);
        if (collider.tag == "Player")
        {

            // State 0 gives (0 + 2) % 3 = 2, which sets mass to 0.
            switch((player.state + 2) % 3)
            {
                case 0:
                    player.body.mass *= 2;
                    break;
                case 1:
                    player.body.mass *= 0;
                    break;
                case 2:
                    player.body.mass = 0;
                    break; 
            }
        }
    }

}
