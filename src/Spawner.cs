/*
 * Creates one obstacle at a random offset from this object each time Time.time passes SpawnTime,
 * then sets the next spawn TimeBetweenSpawns later, until game over.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public PlayerMovement player;
    public GameObject obstacle;
    public float maxX;
    public float maxY;
    public float minX;
    public float minY;
    public float TimeBetweenSpawns;
    public float SpawnTime;

    void Spawn()
    {
        // With float arguments, Random.Range can return either limit.
        float x = Random.Range(minX, maxX);
        float y = Random.Range(minY, maxY);
        Instantiate(obstacle,
                (transform.position + new Vector3(x, y, 0)),
                transform.rotation
        );
    }

    // Update is called once per frame
    void Update()
    {
        if (!player.gameOver)
        {
            if (Time.time > SpawnTime)
            {
                Spawn();
                SpawnTime = Time.time + TimeBetweenSpawns;
            }
        }
    }
}
