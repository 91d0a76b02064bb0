/*
 * Destroys its own game object after time seconds, counted by a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class Destroy : MonoBehaviour {

	public float time;

	void Start(){
		StartCoroutine (WaitAndDestroy());
	}

	IEnumerator WaitAndDestroy(){
		yield return new WaitForSeconds(time);
				Destroy (gameObject);
	}
}
