/*
 * Loads the scene "level1" when a Player-tagged object collides with this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collisionInfo){
        if(collisionInfo.collider.tag=="Player"){
            SceneManager.LoadScene("level1");
        }
    }


}
