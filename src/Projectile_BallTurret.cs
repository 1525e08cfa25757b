using UnityEngine;

/// <summary>
/// Shot of a projectile turret. Turret.FireProjectile shows it at the muzzle; it flies to the
/// turret's target and hides when it meets an enemy, so one shot hits once.
/// </summary>
public class Projectile_BallTurret : MonoBehaviour {

    public int damage = 10;
    public float speed = 20f;
    private Turret turret;

    void Start () {
        turret = GetComponentInParent<Turret>();
    }

    void Update () {
        if (turret == null || !turret.target)
            return;
        Vector3 smer = turret.target.position - transform.position;
        float krok = speed * Time.deltaTime;
        transform.position = smer.magnitude <= krok ? turret.target.position : transform.position + smer * (krok / smer.magnitude);
    }

    void OnTriggerEnter (Collider other) {
        if (other.tag == "Player")
        {
            gameObject.SetActive(false);
        }
    }
}
