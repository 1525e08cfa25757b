/*
 * Every 3 s, checks the distance from this object to the object tagged "PlayerNinja", which is
 * looked up once in Start. It activates Nepratele when closer than 15 and deactivates it when
 * farther than 15; zaply stops each switch from repeating, and a distance of exactly 15 changes
 * nothing. vypni2 stops the checks, detaches each Mesh from its parent and hides Nepratele. After
 * 15 s, znicit destroys every Mesh, Nepratele and this object.
 */
using UnityEngine;

public class zapniPrefab : MonoBehaviour {
	GameObject hrac;
	public GameObject Nepratele;
	public GameObject[] Mesh;
	private bool zaply = false;
	// Use this for initialization
	public void Awake () {
		}
	public void Start(){
		hrac = GameObject.FindGameObjectWithTag ("PlayerNinja");
		InvokeRepeating ("test", 0f, 3f);
	}
	void test(){
		if (Vector3.Distance (this.gameObject.transform.position, hrac.transform.position) < 15f && zaply == false) {
			zapni ();
			zaply = true;
		} else
if (Vector3.Distance (this.gameObject.transform.position, hrac.transform.position) > 15f && zaply == true) {
			vypni ();
			zaply=false;
		}
	}
public void vypni(){
		Nepratele.gameObject.SetActive (false);
	}
		public void zapni(){
		Nepratele.gameObject.SetActive (true);
	}
		public void vypni2()
		{
		CancelInvoke ("test");
		for (int i=0; i < Mesh.Length; i++) {
			Mesh [i].transform.parent = null;
		}
		Invoke ("znicit", 15f);
		vypni ();
		}
	public void znicit(){
		
		for (int i=0; i < Mesh.Length; i++) {
			Destroy (Mesh [i]);
		}
		Destroy (Nepratele);
		Destroy (this.gameObject);
	}
	}
