/*
 * Applies a tower's area effects while other colliders overlap its trigger, and undoes them when
 * they leave. On Start it plays its AudioSource and, unless the object is named Tow_Crystal1,
 * Tow_Crystal2 or Tow_Crystal3, disables its Animator one second later through postaveno.
 * Colliders tagged "veze" switch Partikly and the Animator. "BaseTower" colliders have their
 * radius and sphere scale changed through modifyTower. Minions tagged "Player" are slowed when
 * this object is tagged "Crystal", or given extra money when it is tagged "MoneyHammer". Each
 * minion's insideSlowArea and insideMoneyArea lists record the areas it overlaps, so its speed or
 * money is reset only after it leaves the last one.
 */
using UnityEngine;

public class supportTower : MonoBehaviour {

	/// <summary>
	/// Entering base towers get radiusPercent + 1 and leaving ones get 1 - radiusPercent, so a
	/// value of 0.2 sends 1.2 and then 0.8.
	/// </summary>
	public float radiusPercent;
    /// <summary>
    /// Multiplier on the minion's moveSpeed; only 0.8, 0.65 and 0.5 raise slowFactor, to 1, 2 and
    /// 3.
    /// </summary>
    public float minionSpeedPercent;
    /// <summary>
    /// Only the values 2, 4 and 6 match a branch; each sets moneyFactor to 1, 2 or 3 and adds that
    /// same amount to money.
    /// </summary>
    public int minionMoneyBoost;
    public float price;
	public float totalPrice;
	public bool canBeUpgraded;
    public GameObject Partikly;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().Play ();
		if (name != "Tow_Crystal1" && name != "Tow_Crystal2" && name != "Tow_Crystal3") {
			// Objects with the three crystal names skip this, so their Animator is not switched
			// off after one second.
			Invoke ("postaveno", 1);
		}
	}
	void postaveno(){
		GetComponent<Animator> ().enabled = false;
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "veze") {
			if (Partikly != null){   
				Partikly.SetActive (true);
			}
			GetComponent<Animator> ().enabled = true;
		}
		// The sphere grows by one unit on x and y here, and OnTriggerExit takes the same step back
		// off.
		if (other.tag != "Player" && other.tag == "BaseTower" && other.GetComponent<modifyTower>() != null) 
		{
			other.GetComponent<modifyTower>().skriptSetTower.ZvetsiRadiusVeze(radiusPercent + 1);
			other.GetComponent<modifyTower>().sphere.transform.localScale += new Vector3(1,1,0);
		}

        if (other.tag == "Player" && gameObject.tag == "Crystal")
        {
            // The area is added before the checks below, so OnTriggerExit can tell when the minion
            // has left the last overlapping crystal.
            other.GetComponent<minion>().insideSlowArea.Add(gameObject);
            int slowFac = other.GetComponent<minion>().slowFactor;
            // slowFactor only rises: a minion already at 2 that enters a 0.8 crystal keeps 2, but
            // the speed change below still runs with 0.8.
            if (minionSpeedPercent == 0.8f && slowFac < 1)
            {
                other.GetComponent<minion>().slowFactor = 1;
            }
            else if (minionSpeedPercent == 0.65f && slowFac < 2)
            {
                other.GetComponent<minion>().slowFactor = 2;
            }
            else if (minionSpeedPercent == 0.5f && slowFac < 3)
            {
                other.GetComponent<minion>().slowFactor = 3;
            }

            // The splineMove may be on the minion or on its parent; with moveSpeed 10 and a 0.65
            // crystal, the new speed is 6.5.
            if (other.GetComponent<SWS.splineMove>() != null)
            {
                other.GetComponent<SWS.splineMove>().ChangeSpeed(minionSpeedPercent * other.GetComponent<minion>().moveSpeed);
            }
            else
            {
                other.transform.parent.GetComponent<SWS.splineMove>().ChangeSpeed(minionSpeedPercent * other.GetComponent<minion>().moveSpeed);
            }
        }

        if (other.tag == "Player" && gameObject.tag == "MoneyHammer")
        {
            other.GetComponent<minion>().insideMoneyArea.Add(gameObject);
            int moneFac = other.GetComponent<minion>().moneyFactor;
            // moneyFactor only rises; a minion at factor 1 entering a boost-4 hammer goes to
            // factor 2, and 4 more is added on top of the earlier 2.
            if (minionMoneyBoost == 2 && moneFac < 1)
            {
                other.GetComponent<minion>().moneyFactor = 1;
                other.GetComponent<minion>().money += 2;
            }
            else if (minionMoneyBoost == 4 && moneFac < 2)
            {
                other.GetComponent<minion>().moneyFactor = 2;
                other.GetComponent<minion>().money += 4;
            }
            else if (minionMoneyBoost == 6 && moneFac < 3)
            {
                other.GetComponent<minion>().moneyFactor = 3;
                other.GetComponent<minion>().money += 6;
            }
        }
	}
	void OnTriggerExit(Collider other)
	{
		// Leaving a "veze" collider hides Partikly and leaves the Animator disabled.
		if (other.gameObject.tag == "veze") {
			if (Partikly != null){   
				Partikly.SetActive (false);
			}
			if (GetComponent<Animator> ().enabled = true) {
				GetComponent<Animator> ().enabled = false;
			}
		}
		if (other.tag != "Player" && other.tag == "BaseTower") {
			// This reverses the enter step: the radius call gets 1 - radiusPercent, and the sphere
			// shrinks by the unit added earlier.
			other.GetComponent<modifyTower> ().skriptSetTower.ZmensiRadiusVeze (1f - radiusPercent);
			other.GetComponent<modifyTower>().sphere.transform.localScale -= new Vector3(1,1,0);
		}
        if (other.tag == "Player" && gameObject.tag == "Crystal")
        {
            other.GetComponent<minion>().insideSlowArea.Remove(gameObject);
            // Speed returns to the full moveSpeed only after the last crystal is left; leaving one
            // of two overlapping crystals keeps the slowed speed.
            if (other.GetComponent<minion>().insideSlowArea.Count == 0)
            {
                other.GetComponent<minion>().slowFactor = 0;
                if (other.GetComponent<SWS.splineMove>() != null)
                {
                    other.GetComponent<SWS.splineMove>().ChangeSpeed(other.GetComponent<minion>().moveSpeed);
                }
                else
                {
                    // The fallback searches the parent's children for the splineMove, not only the
                    // parent.
                    other.transform.parent.GetComponentInChildren<SWS.splineMove>().ChangeSpeed(other.GetComponent<minion>().moveSpeed);
                }
            }
        }
        if (other.tag == "Player" && gameObject.tag == "MoneyHammer")
        {
            other.GetComponent<minion>().insideMoneyArea.Remove(gameObject);
            // After the last hammer area is left, money drops back to moneyBase, which removes
            // every bonus that was added.
            if (other.GetComponent<minion>().insideMoneyArea.Count == 0)
            {
                other.GetComponent<minion>().moneyFactor = 0;
                other.GetComponent<minion>().money = other.GetComponent<minion>().moneyBase;
            }
        }
    }
}
