/*
 * Shows an image and plays the attached AudioSource's clip when a Player-tagged collider enters
 * this trigger, and hides the image when it leaves.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIAppear : MonoBehaviour
{
    [SerializeField]
    private Image customImage;
    public AudioClip batVoice;
    // Start is called before the first frame update
    void Start()
    {
        customImage.enabled=false;
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = batVoice;
    }

    void OnTriggerEnter2D(Collider2D collision){
        if(collision.CompareTag("Player")){
            customImage.enabled=true;
            // The clip restarts on each entry, and leaving does not stop it.
            GetComponent<AudioSource>().Play();
        }

    }
    void OnTriggerExit2D(Collider2D collision){
        
        if(collision.CompareTag("Player")){
            customImage.enabled=false;
        }
    }

}
