using UnityEngine;

/// <summary>
/// Chest that drops gold after several hits, hides itself, and is shown again later through
/// guiScript.
/// </summary>
public class chestSkript : MonoBehaviour {

    public GameObject partikly;
    public MeshRenderer[] meshRender;
    public GameObject gold;
    public AudioSource audios;
    private bool onlyGold;
	public guiScript guisS;
	
	/// <summary>
	/// Only the first cycle starts at 5; activateChest then picks a value from 5 to 9, because the
	/// upper bound of the int Random.Range is excluded.
	/// </summary>
	private int counter = 5;// aby to nebylo moc castecne
	
	public void activateParticles(){//spusti se pokazde kdyz tim projde kost
		partikly.SetActive(true);//aktivuj particles
        audios.Play();
		// Each hit restarts the 0.2 s timer, so hits arriving close together count as a single
		// hit.
		CancelInvoke("deactivateParticles");//nechci aby se to volalo mockrat
		Invoke("deactivateParticles",0.2f);//po vzta sekundach vypni particles
	}
	
	public void deactivateParticles(){//deaktivuje particles a nekdy hodi gold
		counter--;
		partikly.SetActive(false);
		if(counter<=0){
            // meshRender must contain at least two renderers.
            meshRender[0].enabled = false;
            meshRender[1].enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			GameObject goldObj = Instantiate(this.gold,transform.position, Quaternion.Euler(-90,0,0)) as GameObject;
            goldObj.GetComponent<gold>().money = 10;
			// The chest reappears after 3 to 9 whole seconds.
			Invoke("zavolejGuiscript",UnityEngine.Random.Range(3,10));
		}
	}
	
	void zavolejGuiscript(){
		guisS.activateChest();//ukaz chest
	}
	public void activateChest(){
		counter = Random.Range (5, 10);
        GetComponent<BoxCollider>().enabled = true;
        meshRender[0].enabled = true;
        meshRender[1].enabled = true;
	}
}
