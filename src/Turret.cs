using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Aims at the first enemy in its trigger range and fires at the reload interval; tracks the
/// enemies inside the range in a list.
/// </summary>
public class Turret : MonoBehaviour
{
	public GameObject strela;
	public enum towerTypes{//typy veze
		Gatling = 0,
        Poison = 1,
		nic = 2,
	}
	
    public Transform myTransform;
    public Transform target;
    public Transform turretControl;
    public Transform muzzlePosition;
    public float damage;
    private float nextFireTime;
    private float nextMoveTime;
    public float reloadTime = 1.0f;
    public float turnSpeed = 5.0f;
    public float firePauseTime = 0.25f;
    public float errorAmount = 1.0f;
    public float speed = 3.0f;
    public GameObject muzzleParticle;
	public GameObject Partikly;
	public AudioSource zvuk;
    private Quaternion desiredRotation;

    public Animator animatorComponent;
	
	public towerTypes towerType;//typ veze
	public float price;
	public float totalPrice;
	private bool go;
	private List<GameObject> minionyVOkruhu = new List<GameObject>();
	public bool canBeUpgraded;
	private bool shooted;
	private bool aktivni;
	/// <summary>
	/// Only the comparison in ZmensiRadiusVeze uses this value.
	/// </summary>
	private float radiusVeze = 5.25f;
	
    void Start()
    {
		
        myTransform = transform;
		// The tower neither turns nor shoots until one second after Start, and the build animation
		// stops at that moment.
		Invoke ("postaveno",1f);
		Partikly.SetActive(false);
    }
	
	void postaveno(){
		go = true;
		GetComponent<Animator> ().enabled = false;
	}

    void Update()
    {
        if(target && go)
        {
            if (Time.time >= nextMoveTime)
            {
                // Aiming pauses for firePauseTime after each shot, because FireProjectile pushes
                // nextMoveTime forward.
                turretControl.rotation = Quaternion.LookRotation(target.position - transform.position);
			}
         
            if (Time.time >= nextFireTime)
            {
                FireProjectile();
            }
        }
    }

    void OnTriggerEnter (Collider other)
    {
		if(other.gameObject.tag == "veze"){//sirka okruhu musi byt < nez radius veze, jinak se nemuze spustit
			if(Partikly != null){
				Partikly.SetActive(true);
			}
			// Later enemy entries re-enable the Animator only while this flag is set.
			aktivni = true;//umožní aktivování animace, která stojí až jde minion do okruhu tj. není to jenom v setKinematic
		}
        if (other.gameObject.tag == "Player")
        {
			if(aktivni){
				GetComponent<Animator> ().enabled = true;//aktivovani animace
				if(Partikly != null){
					Partikly.SetActive(true);
				}
			}
            // The most recent enemy to enter becomes the target; the list keeps the order in which
            // they entered.
            target = other.gameObject.transform;
			minionyVOkruhu.Add(other.gameObject);
			if(this.gameObject.tag == "ParticleTower" && !zvuk.isPlaying ){//kdyz nejaky minion jde do okruhu, zapni zvuk vezi
                zvuk.Play();//tady se nemusi vypinat: 1: mame pole minionu -> zhasni jenom kdyz neni zadny v okruhu 2: zhasne se to (cancel invoke()) pokaždé, když tam jeden přijde
            }
		if(towerType == towerTypes.Gatling && animatorComponent != null)
		{
			animatorComponent.Play("Gatling");
		}
		if(towerType == towerTypes.Poison && animatorComponent != null)
		{
			animatorComponent.Play("Acid");
		}
        }
    }
	
	 void OnTriggerExit (Collider other){
		 if(other.gameObject.tag == "veze"){//vypnuti animace a vse co s tim souvisi
			if(Partikly != null){
				Partikly.SetActive(false);
			}
			aktivni = false;
			if(GetComponent<Animator> ().enabled )
			{
				GetComponent<Animator>().enabled = false;
			}
		}
		// Exits are processed while enemies are listed, even when the target was destroyed; destroyed
		// enemies are dropped first. A non-enemy collider that leaves still goes through Remove,
		// which has no effect if it is not in the list.
		if(minionyVOkruhu.Count > 0)
		{
			minionyVOkruhu.RemoveAll(m => m == null);
			if(this.gameObject.tag == "ParticleTower"){
				minionyVOkruhu.Remove(other.gameObject);
				if(minionyVOkruhu.Count == 0){
					if(zvuk.isPlaying){
						zvuk.Stop ();//zastav zvuk
					}
					if(Partikly != null){
						Partikly.SetActive(false);
					}
					if(GetComponent<Animator> ().enabled )//vypni animaci
					{
						GetComponent<Animator>().enabled = false;
					}
					if(muzzleParticle !=null)
					{
						muzzleParticle.SetActive(false);
					}
				}
			}else{
				minionyVOkruhu.Remove(other.gameObject);//poznamenat ze jinak by nebyl zaruceny presny index co se ma dat z listu
				if(muzzleParticle !=null)
				{
					muzzleParticle.SetActive(false);
				}
			}
				if(minionyVOkruhu.Count == 0){//pokud list neobsahuje žádné minony
					target = null;
				}else{//jinak pokud list nejsou null-> vezme prvni el listu
					if(minionyVOkruhu[0] != null){
					target = minionyVOkruhu[0].gameObject.transform;
					}
				}
				if(animatorComponent != null)
				{
					animatorComponent.Play("Default");
				}
		} 
	 }
		
	public void FireProjectile()
    {   
		zvuk.Play ();
        // Worked example: at Time.time 10 with reloadTime 1 and firePauseTime 0.25, the next shot
        // comes at 11 and turning resumes at 10.25.
        nextFireTime = Time.time + reloadTime;
        nextMoveTime = Time.time + firePauseTime;
		if(this.gameObject.tag == "ProjectileTower")
		{
				strela.SetActive(true);
				strela.transform.localPosition = muzzlePosition.localPosition;
				strela.transform.localRotation = muzzlePosition.localRotation;
            if (muzzleParticle != null)
            {
                muzzleParticle.SetActive(false);
                // Switching the object off and on again restarts its effect on each shot.
                muzzleParticle.SetActive(true);
            }
		}else if(this.gameObject.tag == "ParticleTower")
		{
				strela.SetActive(false);
				// Particle towers hide the projectile and show it again after half a second.
				Invoke ("aktivujParticleProjektil",0.5f);
            if (muzzleParticle != null)
            {
                muzzleParticle.SetActive(true);
            }
		}
    }
	
	void aktivujParticleProjektil(){
		strela.SetActive (true);
	}
	
	/// <summary>
	/// When the current radius is larger than radiusVeze it is scaled by the argument, for example
	/// 6 × 0.5 = 3; when it is smaller it is reset to 5.25; when they are equal nothing changes.
	/// </summary>
	public void ZmensiRadiusVeze(float radius){
			float r = this.GetComponent<SphereCollider>().radius;
			if(radiusVeze  < r){
				GetComponent<SphereCollider>().radius = r * radius;
			}
			else if(radiusVeze > r){
				GetComponent<SphereCollider>().radius = radiusVeze;
			}
		}
}
