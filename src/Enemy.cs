/*
 * Chases the Player-tagged object each frame by turning toward it and moving forward. One Bullet
 * trigger hit removes all 2 health. The next Update then adds to Score's kill and point counters,
 * drops an ammo prefab and destroys the enemy.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public Transform Target;
	public Transform myTransform;
	public GameObject ammo;

	float health = 2.0f;
	float speed = 8.0f;
	float rotationSpeed = 2.0f;

	void Start(){
		Target = GameObject.FindWithTag ("Player").transform;
	}

	// Update is called once per frame
	void Update () {
		if(Target == null){
			Target = GameObject.FindWithTag("Player").transform;
		}

		// Destroy takes effect at the end of the frame, so the chase code below still runs once in
		// the frame the enemy dies.
		if(health <= 0){
			Score.kills +=1;
			Score.points += 2;
			Score.newPoints += 2;
			Instantiate(ammo, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}

		transform.LookAt(new Vector3(Target.position.x, transform.position.y, Target.position.z));
		
		//go to player
		myTransform.Translate(Vector3.forward * Time.deltaTime * speed);
		
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
		                                        Quaternion.LookRotation(Target.position - myTransform.position), rotationSpeed * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Bullet"){
			health -= 2.0f;
		}
	}
}
