/*
 * Only holds references to a setTower and a sphere GameObject; it has no behaviour.
 */
using UnityEngine;

public class modifyTower : MonoBehaviour {

    public setTower skriptSetTower;
    public GameObject sphere;

}
