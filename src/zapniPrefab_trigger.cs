/*
 * Shows Hideobjects while a collider tagged hitTag, "MainCamera" by default, is inside this
 * trigger, and hides it when that collider leaves.
 */
using UnityEngine;

public class zapniPrefab_trigger : MonoBehaviour {

	public GameObject Hideobjects;
	public string hitTag="MainCamera";
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == hitTag) {
			Hideobjects.SetActive (true);
		} 
	}
	void OnTriggerExit(Collider col)
	{ 
	
		if (col.gameObject.tag == hitTag) {
			Hideobjects.SetActive (false);
		}
	}
}
