/*
 * Follows a "Player"-tagged collider with a particle effect while it is inside this trigger.
 * Entering shows the particle and sets target; once nextFireTime passes, Update keeps the particle
 * 2 units above the target every frame. Colliders tagged "veze" switch Partikly and aktivni, and
 * aktivni lets a player's entry turn the Animator back on after Start disabled it at one second.
 */
using UnityEngine;

public class tesla : MonoBehaviour {
	public Transform target;					//Target to lock on to (if there is one)
	public float reloadTime = 0.5f;				//Delay between shots (seconds)
	public GameObject particle;
	private float nextFireTime;					//Time to fire next round
	public float price;
	public float totalPrice;
	public bool canBeUpgraded;
	private bool aktivni;
    public GameObject Partikly;
	
	void Start() {
		Invoke ("postaveno", 1);
	}
	void postaveno(){
		GetComponent<Animator> ().enabled = false;
	}
	void Update () {
		if (target && Time.time >= nextFireTime){
			setParticlePosition();
		}	
	}

	void OnTriggerEnter(Collider other){
		
		if (other.gameObject.tag == "veze") {
			Partikly.SetActive(true);
			aktivni = true;
		}
		if (other.tag == "Player") {
			if (aktivni) {
				GetComponent<Animator> ().enabled = true;
			}
			particle.SetActive(true);
			// The particle starts following half of reloadTime after entry, 0.25 s at the default;
			// nothing moves nextFireTime forward again.
			nextFireTime = Time.time + reloadTime * 0.5f;
			target = other.gameObject.transform;
			// After 0.2 s the particle jumps to the world origin, before following begins at 0.25
			// s with the default reload time.
			Invoke("setToZero", 0.2f);
		}
	}

	
	void setToZero (){
		particle.transform.position = new Vector3 (0f, 0f, 0f);
		}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "veze") {
			Partikly.SetActive(false);
			aktivni = false;
			if (GetComponent<Animator> ().enabled = true) {
				GetComponent<Animator> ().enabled = false;
			}
		}
		if (other.tag == "Player") {
			particle.SetActive (false);
			// A null target stops Update from moving the particle.
			target = null;

		}
	}
	
	void setParticlePosition() {			//sets the particle in right position
		particle.transform.position = target.position + new Vector3 (0f, 2f, 0f);
	}
}
