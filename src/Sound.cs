/*
 * Holds an AudioSource and starts it playing through a private method.
 */
using UnityEngine;

public class Sound: MonoBehaviour{
	public AudioSource AudioPlayer;

	private void SoundPlay(){
		AudioPlayer.Play ();
	}
}
