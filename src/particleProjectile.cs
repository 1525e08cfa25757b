/*
 * Carries a projectile's damage, which minion reads on trigger contact and scales by armor, plus
 * an attack type.
 */
using UnityEngine;

public class particleProjectile : MonoBehaviour
{
    public int damage = 10;
    public attackTypes attackType;
    public enum attackTypes
    {
        classic = 0,
        elemental = 1,
        poison = 2,
        magic = 3,
    }
}
