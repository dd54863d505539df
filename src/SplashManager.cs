/*
 * Keeps a splash object visible for three one-second waits, then deactivates it.
 */
using UnityEngine;
using System.Collections;

public class SplashManager : MonoBehaviour {

	private int secondCounter = 3;

	void Start () {
		StartCoroutine ("SplashDelay");
	}
	
	IEnumerator SplashDelay(){
		// Counts 3, 2, 1, so the object is deactivated about three seconds after Start.
		while (secondCounter > 0){
			yield return new WaitForSeconds (1f);
			secondCounter--;
		}
		gameObject.SetActive (false);
		StopCoroutine ("SplashDelay");
	}


}
