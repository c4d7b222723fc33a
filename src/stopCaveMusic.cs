/*
 * On awake, swaps the AudioManager's "caveTheme" sound for "horrorAmbience".
 */
using UnityEngine;

public class stopCaveMusic : MonoBehaviour
{
    void Awake()
    {
        FindObjectOfType<AudioManager>().Stop("caveTheme");
		FindObjectOfType<AudioManager>().Play("horrorAmbience");

    }

}
