/*
 * Manages one tower slot. It builds a tower from the veze prefabs by index as a child of this
 * object, keeps it in activeTower with its index in activeIndex, and answers price and upgrade
 * queries by checking Turret, supportTower and tesla in that order. Range is the SphereCollider
 * radius: radiusVeze is the fixed base, NovyRadiusVeze is given to each newly built tower, and the
 * resize calls change it, touching a live tower only when its name starts with Tow_Radar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class setTower : MonoBehaviour {

    /// <summary>
    /// -1 means the slot is empty; getPriceToSell and canBeUpgraded then return 0 and false.
    /// </summary>
    public int activeIndex = -1;
    public GameObject activeTower;
    public GameObject[] veze;

    private float radiusVeze = 5.25f;
    private float NovyRadiusVeze = 5.25f;

    
    // Use this for initialization
    void Start () {

    }

    /// <summary>
    /// A built tower with none of the three components also yields 0.
    /// </summary>
    public float getPriceToSell()
    {
        if (activeIndex != -1)
        {
            if(activeTower.GetComponent<Turret>() != null)
            {
                return activeTower.GetComponent<Turret>().totalPrice;
            }
            else if (activeTower.GetComponent<supportTower>() != null)
            {
                return activeTower.GetComponent<supportTower>().totalPrice;
            }
            else if (activeTower.GetComponent<tesla>() != null)
            {
                return activeTower.GetComponent<tesla>().totalPrice;
            }
        }
        return 0.0f;
    }

    public bool canBeUpgraded()
    {
        if (activeIndex != -1)
        {
            if (activeTower.GetComponent<Turret>() != null)
            {
                return activeTower.GetComponent<Turret>().canBeUpgraded;
            }
            else if (activeTower.GetComponent<supportTower>() != null)
            {
                return activeTower.GetComponent<supportTower>().canBeUpgraded;
            }
            else if (activeTower.GetComponent<tesla>() != null)
            {
                return activeTower.GetComponent<tesla>().canBeUpgraded;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the prefab at index, not a built tower; index must lie within veze.
    /// </summary>
    public float getPrice(int index)
    {
        if (veze[index].GetComponent<Turret>() != null)
        {
            return veze[index].GetComponent<Turret>().price;
        }
        else if (veze[index].GetComponent<supportTower>() != null)
        {
            return veze[index].GetComponent<supportTower>().price;
        }
        else if (veze[index].GetComponent<tesla>() != null)
        {
            return veze[index].GetComponent<tesla>().price;
        }
        return 0.0f;
    }

    /// <summary>
    /// Resets only the live tower's collider; NovyRadiusVeze keeps its value.
    /// </summary>
    public void originalRadiusVeze()
    {
        if (activeTower != null)
        {
            activeTower.GetComponent<SphereCollider>().radius = radiusVeze;
        }
    }

    /// <summary>
    /// For a Tow_Radar tower, the factor scales its current radius, so repeated calls compound:
    /// 5.25 × 1.2 = 6.3, then 7.56. Otherwise it scales the base, giving 6.3 every time, for the
    /// next tower built.
    /// </summary>
    public void ZvetsiRadiusVeze(float radius)
    {
        if (activeTower != null)
        {
            if (activeTower.name.StartsWith("Tow_Radar"))
            {
                float radiusReal = activeTower.GetComponent<SphereCollider>().radius;
                NovyRadiusVeze = radiusReal * radius;
                activeTower.GetComponent<SphereCollider>().radius = radiusReal * radius;
            }
            else
            {
                NovyRadiusVeze = radiusVeze * radius;
            }
        }
        else
        {
            NovyRadiusVeze = radiusVeze * radius;
        }
        
    }

    /// <summary>
    /// A Tow_Radar tower above the base radius is scaled down, e.g. 6.3 × 0.8 = 5.04; one below the
    /// base snaps back to 5.25; one exactly at the base is left as is. Any other case ignores the
    /// factor and resets NovyRadiusVeze to the base.
    /// </summary>
    public void ZmensiRadiusVeze(float radius)
    {
        if (activeTower != null)
        {
            if (activeTower.name.StartsWith("Tow_Radar"))
            {
                float radiusReal = activeTower.GetComponent<SphereCollider>().radius;

                if (radiusVeze < radiusReal)
                {
                    NovyRadiusVeze = radiusReal * radius;
                    activeTower.GetComponent<SphereCollider>().radius = radiusReal * radius;
                }
                else if (radiusVeze > radiusReal)
                {
                    activeTower.GetComponent<SphereCollider>().radius = radiusVeze;
                    NovyRadiusVeze = radiusVeze;
                }
            }
            else
            {
                NovyRadiusVeze = radiusVeze;
            }
        }
        else
        {
            NovyRadiusVeze = radiusVeze;
        }
    }

    /// <summary>
    /// Does nothing while the slot holds a tower.
    /// </summary>
    public void activateTower(int index)
    {

        if (activeTower == null)
        {
            activeTower = (GameObject)Instantiate(veze[index], veze[index].transform.position, Quaternion.identity);
            activeTower.GetComponent<SphereCollider>().radius = NovyRadiusVeze;

            activeTower.transform.parent = transform;
			// The local position is set after parenting, so the tower stands at an offset inside
			// the slot.
			activeTower.transform.transform.localPosition = new Vector3(0.0f, -3.4f, 0.0f);
			
            activeIndex = index;

        }

    }

    /// <summary>
    /// Skips the empty-slot check that activateTower makes and points activeTower at the new
    /// instance.
    /// </summary>
    public void upgradeTower(int index)
    {

        activeTower = (GameObject)Instantiate(veze[index], veze[index].transform.position, Quaternion.identity);
        activeTower.GetComponent<SphereCollider>().radius = NovyRadiusVeze;

        activeTower.transform.parent = transform;
        activeTower.transform.transform.localPosition = new Vector3(0.0f, -3.4f, 0.0f);

        activeIndex = index;
        
    }

    /// <summary>
    /// The reference is not cleared; a destroyed object compares equal to null only after the end
    /// of the frame, so activateTower in the same frame still sees a tower.
    /// </summary>
    public void deactivateTower()
    {
        if (activeTower != null)
        {
            Destroy(activeTower);
            activeIndex = -1;
        }
    }
}
