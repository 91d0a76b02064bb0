/*
 * Removes this pickup when an object tagged Player enters its trigger.
 */
using UnityEngine;

public class AmmoBox : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			Destroy (gameObject);
		}
	}
}
