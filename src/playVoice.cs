using UnityEngine;
using UnityEngine.UI;

public class playVoice : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Plays "backOff" through the AudioManager each time the Player enters.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision){
            if(collision.CompareTag("Player")){
                FindObjectOfType<AudioManager>().Play("backOff");

            }
        }
    void Update()
    {
        
    }

}
