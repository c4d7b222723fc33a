/*
 * Resets the jump counter's count and text to zero and plays a bubble clip when the player enters
 * this trigger.
 */
using UnityEngine;
using TMPro;

public class test : MonoBehaviour
{
    public GameObject jumpCounter;
    public AudioClip bubbleSound;
    // Start is called before the first frame update
    void Start()
    {
    GetComponent<AudioSource>().playOnAwake = false;
    GetComponent<AudioSource>().clip = bubbleSound;
    }
    void OnTriggerEnter2D(Collider2D collision){
    
            if(collision.CompareTag("Player")){
                // The count and the label are set separately, so changing only one leaves them out
                // of sync.
                jumpCounter.GetComponent<jumpManager>().jumps = 0;
                jumpCounter.GetComponent<jumpManager>().jumpText.text = "0";
                GetComponent<AudioSource>().Play();
            }
    } 


}
