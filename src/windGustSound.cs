/*
 * Plays the AudioManager's "windGust" sound each time a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class windGustSound : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision){
            if(collision.CompareTag("Player")){
                FindObjectOfType<AudioManager>().Play("windGust");

            }
        }

}
