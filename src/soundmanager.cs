/*
 * Plays the playerfall AudioSource when playerdrop is called.
 */
using UnityEngine;

public class soundmanager : MonoBehaviour {
	public AudioSource playerfall;

	public void playerdrop () {
		playerfall.Play ();
	}
}
