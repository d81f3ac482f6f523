/*
 * Plays this object's AudioSource on a loop from the first frame.
 */
using UnityEngine;

public class MenuMusicScript : MonoBehaviour
{
	void Start()
	{
		AudioSource music = GetComponent<AudioSource>();
		music.loop = true;
		music.Play();
	}
}
