/*
 * Serializable settings for one sound (clip, volume, pitch, loop) plus the AudioSource that plays
 * it.
 */
using UnityEngine.Audio;
using UnityEngine;

[System.Serializable]
public class Sound 
{
	public string name;

	public AudioClip clip;

	[Range(0f, 1f)]
	public float volume;
	[Range(.1f, 3f)]
	public float pitch;

	public bool loop;

	[SerializeField]
	public AudioSource source;

}
