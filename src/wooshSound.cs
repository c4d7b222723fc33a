/*
 * Plays the woosh clip whenever Fire1 is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class wooshSound : MonoBehaviour
{
    [SerializeField]
    private AudioClip wooshSoundClip;  
    
    void Start()
    {
        GetComponent<AudioSource>().playOnAwake = false;
		GetComponent<AudioSource>().clip = wooshSoundClip;
    }

    // Update is called once per frame
    void Update()
    {

		// GetButtonDown is true only on the press frame, so holding the button does not replay the
		// clip.
		if(Input.GetButtonDown("Fire1")){
            GetComponent<AudioSource>().Play();
        }
    }



}
