/*
 * Spawns the boss prefab at the spawner's position and rotation when any collider enters, then
 * destroys this trigger object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class triggerBoss : MonoBehaviour
{
    public Transform bossSpawner;
    public GameObject spiderBoss;
    void OnTriggerEnter2D(Collider2D collision){

            Spawn();
            Destroy(gameObject);

    }
    void Spawn(){
        Instantiate (spiderBoss, bossSpawner.position, bossSpawner.rotation);
    }
}
