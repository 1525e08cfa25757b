/*
 * Runs one enemy's health and death: trigger contacts are sorted by tag into direct damage or
 * timed effects, all damage passes through lessTheHealth, and reaching zero health calls Die.
 * Direct hits read damage from the projectile's particleProjectile or Projectile_BallTurret and
 * multiply it by one of four armor modifiers picked in Start, while spell tags deal a share of max
 * health instead. Poison, fire and freeze each run as a once-per-second InvokeRepeating, guarded
 * by a flag and a cycle counter. Awake needs objects tagged Packs and Path, and the health bar
 * object is looked up a second after Start or on the first hit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class minion : MonoBehaviour
{
    /// <summary>
    /// Contact with an object carrying this tag shows Hideobject; leaving it hides Hideobject
    /// again, but only while the enemy is alive.
    /// </summary>
    public string hitTag = "MainCamera";
    public GameObject Hideobject;
    public GameObject[] particleEffect;
    /// <summary>
    /// Seconds Die waits before destroying the enemy, which leaves time for the death clip and
    /// sound.
    /// </summary>
    public float deadAnimationLenght = 2.0f;
    public float maxHealth;
    /// <summary>
    /// Set to maxHealth in Start and only lowered after that; the killing hit can leave it below
    /// zero.
    /// </summary>
    private float currentHealth;
    private bool isPoisoned;
    /// <summary>
    /// Ticks left in the current poison run. Each new poison hit resets it to 5, so repeated hits
    /// make the run last longer instead of starting a second one.
    /// </summary>
    private int poisonCycle = 5;
    /// <summary>
    /// Per-tick damage before the armor modifier; the latest poison hit overwrites it.
    /// </summary>
    private int poisonDMG = 10;
    /// <summary>
    /// Fire uses the same flag, counter and overwrite rules as poison, ticking through fireMinion.
    /// </summary>
    private bool isFired;
    private int fireCycle = 5;
    private int fireDMG = 10;
    /// <summary>
    /// Freeze uses the same flag and counter pattern, but an ice hit never resets freezeCycle, so
    /// extra hits during a freeze do not lengthen it.
    /// </summary>
    private bool isFrozen;
    private int freezeCycle = 5;
    /// <summary>
    /// Object holding cacheSliderValue and a UISlider child. It stays null until setSlider runs,
    /// and lessTheHealth calls setSlider on the first hit if needed.
    /// </summary>
    private GameObject sliderParent;
    public GameObject specialDead;
    public GameObject[] currentMeshes;
    private UISlider sliderr = null;
    public int money;
    [HideInInspector]
    public int moneyBase;
    public float moveSpeed;
    [HideInInspector]
    public int slowFactor;
    [HideInInspector]
    public List<GameObject> insideSlowArea = new List<GameObject>();
    [HideInInspector]
    public int moneyFactor;
    [HideInInspector]
    public List<GameObject> insideMoneyArea = new List<GameObject>();
    public GameObject moneyPrefab;
    /// <summary>
    /// Set after the first Die call from lessTheHealth so later damage cannot kill again; the
    /// effect ticks return early once it is set.
    /// </summary>
    private bool dead = false;
    public wave waveScript;
    /// <summary>
    /// Damage of every spell hit, scaled in Start by maxHealth / 1000. A 2500-health enemy takes
    /// 300 × 2.5 = 750 per spell, so each spell removes 30% of max health whatever the armor.
    /// </summary>
    private float dmgg = 300.0f;
    public armorTypes armorType;
    public enum armorTypes
    {
        heavyArmor = 0,
        lightArmor = 1,
        unarmored = 2,
    };
    /// <summary>
    /// Multipliers set in Start from armorType; each projectile tag picks one of them, and spell
    /// damage uses none.
    /// </summary>
    private float classicDMGMod;
    private float magicDMGMod;
    private float elementalDMGMod;
    private float poisonDMGMod;
    /// <summary>
    /// Optional mover. Wherever it is null, the parent's splineMove is used instead for setting
    /// speed, slowing and stopping.
    /// </summary>
    public SWS.splineMove splineM;
    private float modifikator;

    /// <summary>
    /// Quality level read once in Start; the status particle effects are switched on only when it
    /// equals 2.
    /// </summary>
    private int kvalita;

    /// <summary>
    /// FindGameObjectWithTag returns null when nothing has the tag, so a scene without Packs or
    /// Path objects makes Awake throw. The path is assigned here so it is in place before Start
    /// runs.
    /// </summary>
    private void Awake()
    {
        waveScript = GameObject.FindGameObjectWithTag("Packs").GetComponent<wave>();
        GetComponent<SWS.splineMove>().pathContainer = GameObject.FindGameObjectWithTag("Path").GetComponent<SWS.PathManager>();

    }

	// Use this for initialization
	private void Start () {
        moneyBase = money;
        currentHealth = maxHealth;
        // Delayed by a second so the ColliderDisplayText label exists before its object is read;
        // damage taken before then reads it at once.
        Invoke("setSlider", 1.0f);

        // Base speed is set here; freezeMinion later scales from moveSpeed, not from the mover's
        // current speed.
        if (splineM != null)
        {
            splineM.speed = moveSpeed;
        }
        else
        {
            transform.parent.GetComponent<SWS.splineMove>().speed = moveSpeed;
        }
        
        // Example: against heavy armor, an Arrow of damage 40 deals 40 × 2.0 = 80, while a Gatling
        // shot of 40 deals 40 × 0.75 = 30.
        if (armorType == armorTypes.heavyArmor)
        {
            classicDMGMod = 0.75f;
            magicDMGMod = 2.0f;
            elementalDMGMod = 1.5f;
            poisonDMGMod = 0.5f;
        }
        else if(armorType == armorTypes.lightArmor)
        {
            classicDMGMod = 1.00f;
            magicDMGMod = 1.50f;
            elementalDMGMod = 1.5f;
            poisonDMGMod = 1.0f;
        }
        else if (armorType == armorTypes.unarmored)
        {
            classicDMGMod = 1.25f;
            magicDMGMod = 0.5f;
            elementalDMGMod = 0.75f;
            poisonDMGMod = 1.5f;
        }

        modifikator = maxHealth / 1000.0f;
        dmgg = dmgg * modifikator;

        kvalita = QualitySettings.GetQualityLevel();

	}

	/// <summary>
	/// Needs a ColliderDisplayText with mText set; sliderParent becomes the label's GameObject.
	/// </summary>
	private void setSlider()
	{
        sliderParent = GetComponent<ColliderDisplayText>().mText.gameObject;
	}
	
    /// <summary>
    /// Each tag test is a separate if. Projectile damage is read from a component on the other
    /// collider, which must be the type its tag expects: particleProjectile or
    /// Projectile_BallTurret.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == hitTag)
        {
            Hideobject.SetActive(true);
        }
        // All four spell tags deal the same dmgg, with no armor modifier.
        if (other.gameObject.tag == "SpellDeath")
        {
            lessTheHealth(dmgg);
        }
        if (other.gameObject.tag == "SpellLightning")
        {
            lessTheHealth(dmgg);
        }
        if (other.gameObject.tag == "SpellHole")
        {
            lessTheHealth(dmgg);
        }
        if (other.gameObject.tag == "SpellImpact")
        {
            lessTheHealth(dmgg);
        }
        // Here and at PoisonSpray, a hit resets the tick count and takes the newest damage even in
        // the middle of a run. Only the first hit starts the repeating call, and its first tick
        // lands at once.
        if (other.gameObject.tag == "poisonSphere")
        {
            poisonCycle = 5;
            poisonDMG = other.GetComponent<Projectile_BallTurret>().damage;
            // isPoisoned is set when the ticks start, so a second hit in the same frame sees it as
            // already set.
            if (!isPoisoned)
            {
                isPoisoned = true;
                InvokeRepeating("poisonMinion", 0.0f, 1.0f);
            }
        }

        if (other.gameObject.tag == "PoisonSpray")
        {
            poisonCycle = 5;
            poisonDMG = other.GetComponent<particleProjectile>().damage;
            if (!isPoisoned)
            {
                isPoisoned = true;
                InvokeRepeating("poisonMinion", 0.0f, 1.0f);
            }
        }

        // Gatling and machine-gun fire use the classic modifier.
        if (other.gameObject.tag == "GatlingFire")
        {
            lessTheHealth(other.GetComponent<particleProjectile>().damage * classicDMGMod);
        }

        if (other.gameObject.tag == "MachinegunFire")
        {
            lessTheHealth(other.GetComponent<particleProjectile>().damage * classicDMGMod);
        }

        if (other.gameObject.tag == "FireBreath")
        {
            fireCycle = 5;
            fireDMG = other.GetComponent<particleProjectile>().damage;
            if (!isFired)
            {
                isFired = true;
                InvokeRepeating("fireMinion", 0.0f, 1.0f);
            }
        }

        if (other.gameObject.tag == "fireSphere")
        {
            fireCycle = 5;
            fireDMG = other.GetComponent<Projectile_BallTurret>().damage;
            if (!isFired)
            {
                isFired = true;
                InvokeRepeating("fireMinion", 0.0f, 1.0f);
            }
        }

        // Lightning sphere, cannon, mortar, ice and electric bolt hits use the elemental modifier;
        // Arrow and GausShot use the magic one.
        if (other.gameObject.tag == "LightingSphere")
        {
            lessTheHealth(other.GetComponent<Projectile_BallTurret>().damage * elementalDMGMod);
        }

        if (other.gameObject.tag == "CanonFire" )
        {
            lessTheHealth(other.GetComponent<particleProjectile>().damage * elementalDMGMod);
        }

        if (other.gameObject.tag == "MortarFire")
        {
            lessTheHealth(other.GetComponent<particleProjectile>().damage * elementalDMGMod);
        }

        if (other.gameObject.tag == "Arrow")
        {
            lessTheHealth(other.GetComponent<Projectile_BallTurret>().damage * magicDMGMod);
        }

        // Ice deals direct damage and starts freezeMinion only if no freeze is running.
        if (other.gameObject.tag == "IceProjectile")
        {
            lessTheHealth(other.GetComponent<Projectile_BallTurret>().damage * elementalDMGMod);
            if (!isFrozen)
            {
                isFrozen = true;
                InvokeRepeating("freezeMinion", 0.0f, 1.0f);
            }
        }

        if (other.gameObject.tag == "GausShot")
        {
            lessTheHealth(other.GetComponent<Projectile_BallTurret>().damage * magicDMGMod);
        }

        if (other.gameObject.tag == "EletricBolt")
        {
            lessTheHealth(other.GetComponent<particleProjectile>().damage * elementalDMGMod);
        }

    }
    /// <summary>
    /// Once dead, Hideobject stays shown, since Die turned it on.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == hitTag && !dead)
        {
            Hideobject.SetActive(false);
        }

    }
    /// <summary>
    /// Example: a fire hit of 10 on light armor ticks at 0, 1, 2, 3 and 4 seconds for 10 × 1.5 = 15
    /// each, 75 in all. The fifth tick brings fireCycle to 0, stops the repeat and restores the
    /// count for the next burn.
    /// </summary>
    void fireMinion()
    {
        if(dead)
        {
            return;
        }

        fireCycle -= 1;
        if(!isFired)
        {
            isFired = true;
        }

        // particleEffect needs at least three entries: poison at 0, fire at 1, freeze at 2. The
        // effect is shown only at quality 2, but it is hidden at the end at any quality.
        if(kvalita == 2)
        {
            if (!particleEffect[1].activeSelf)
            {
                particleEffect[1].SetActive(true);
            }
        }
        
        lessTheHealth(fireDMG * elementalDMGMod);
        if(fireCycle <= 0)
        {
            particleEffect[1].SetActive(false);
            CancelInvoke("fireMinion");
            isFired = false;
            fireCycle = 5;
        } 
    }

    /// <summary>
    /// Deals no damage. It holds the enemy at 80% of moveSpeed for five once-a-second ticks, then
    /// restores speed unless a slow area still covers it.
    /// </summary>
    void freezeMinion()
    {

        if (dead)
        {
            return;
        }

        // Speed is cut only when slowFactor is 0, so a freeze never stacks on an existing slow; a
        // moveSpeed of 10 becomes 8.
        if (slowFactor == 0)
        {
            slowFactor = 1;
            if (splineM != null)
            {
                splineM.ChangeSpeed(0.8f * moveSpeed);
            }
            else
            {
                transform.parent.GetComponent<SWS.splineMove>().ChangeSpeed(0.8f * moveSpeed);
            }
            
        }


        freezeCycle -= 1;
        if (!isFrozen)
        {
            isFrozen = true;
        }

        if (kvalita == 2)
        {
            if (!particleEffect[2].activeSelf)
            {
                particleEffect[2].SetActive(true);
            }
        }

        if (freezeCycle <= 0)
        {
            particleEffect[2].SetActive(false);
            CancelInvoke("freezeMinion");
            isFrozen = false;
            freezeCycle = 5;
            // Full speed and slowFactor 0 come back only when no slow area still covers the enemy.
            if (insideSlowArea.Count == 0)
            {
                slowFactor = 0;

                if (splineM != null)
                {
                    splineM.ChangeSpeed(moveSpeed);
                }
                else
                {
                    transform.parent.GetComponent<SWS.splineMove>().ChangeSpeed(moveSpeed);
                }
                
            }
        }
    }

    /// <summary>
    /// Example: poison damage 10 on an unarmored enemy deals 10 × 1.5 = 15 per tick, 75 over five
    /// ticks; against heavy armor it is 5 per tick.
    /// </summary>
    void poisonMinion()
    {
        if (dead)
        {
            return;
        }
        poisonCycle -= 1;
        if (!isPoisoned)
        {
            isPoisoned = true;
        }

        if (kvalita == 2)
        {
            if (!particleEffect[0].activeSelf)
            {
                particleEffect[0].SetActive(true);
            }
        }
        
        lessTheHealth(poisonDMG * poisonDMGMod);
        if (poisonCycle <= 0)
        {
            particleEffect[0].SetActive(false);
            CancelInvoke("poisonMinion");
            isPoisoned = false;
            poisonCycle = 5;
        }
    }

    /// <summary>
    /// The one path for all damage: it lowers health, adds a hundredth of the damage to the saved
    /// damageDone total, updates the health bar and calls Die at zero. For example, 250 damage adds
    /// 2.5 to damageDone.
    /// </summary>
    void lessTheHealth(float value)
    {
        currentHealth -= value;
        PlayerPrefs.SetFloat("damageDone", PlayerPrefs.GetFloat("damageDone") + (value * 0.01f));
        // Damage can arrive before Start's delayed setSlider call, so the label is looked up here
        // if it is still missing.
        if (sliderParent == null)
        {
            setSlider();
        }
        sliderr = sliderParent.GetComponentInChildren<UISlider>();
        // The fraction is also stored on cacheSliderValue so setProgressBar can restore the bar
        // when it is enabled again; 300 of 1000 health left stores 0.3.
        sliderParent.GetComponent<cacheSliderValue>().sliderValue = currentHealth / maxHealth;

        if (sliderr != null)
        {
            sliderr.value = currentHealth / maxHealth;
            sliderr.alpha = 1.0f;
            // Each hit shows the bar and schedules disableSlider three seconds later to set its
            // alpha back to 0.
            Invoke("disableSlider", 3.0f);
        }
        
        // dead is set after Die returns; the !dead test stops later hits from calling Die again.
        if (currentHealth <= 0.00f && !dead)
        {
            Die(false);
            dead = true;
        }
    }

    void disableSlider()
    {
        if (sliderr != null)
        {
            sliderr.alpha = 0.0f;
        }
    }

    /// <summary>
    /// Hides meshes and effects, shows Hideobject, moves the box collider's center 5000 units down,
    /// plays the sound and a death clip, tells the wave script, stops movement, schedules
    /// destruction and drops money. endPath is only passed on to lowerTheCurrentCounter;
    /// lessTheHealth always passes false.
    /// </summary>
    public void Die(bool endPath)
    {
        
        
        for(int a = 0; a < currentMeshes.Length; a++)
        {
            currentMeshes[a].SetActive(false);
        }

        for (int a = 0; a < particleEffect.Length; a++)
        {
            particleEffect[a].SetActive(false);
        }

        Hideobject.SetActive(true);
        GetComponent<BoxCollider>().center = new Vector3(0.0f, -5000.0f, 0.0f);
        GetComponent<AudioSource>().Play();
        
        
        // The first matching case-sensitive name prefix picks the clip. GOLEM shows specialDead
        // instead, and a name with no matching prefix, or with no Animation child, plays nothing.
        if(name.StartsWith("GOLEM"))
        {
            specialDead.SetActive(true);
        }
        else if(name.StartsWith("Demon"))
        {
            if(GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("groundedWhipDeath");
            }
            
        }
        else if (name.StartsWith("EVIL"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("Arach"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathNormal");
            }
        }
        else if (name.StartsWith("GIANT_RAT"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            } 
        }
        else if (name.StartsWith("GIANT_VIPER"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("STANDARD_WOLF"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("DRAGONIDE"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathUnarmed");
            }
        }
        else if (name.StartsWith("HYDRA"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("lizard_warrior"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("MOUNTAIN DRAGON FULL"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("4legDeath_GoAsleep");
            }
        }
        else if (name.StartsWith("wyvern"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("FallLoopToDeathHitTheGround");
            } 
        }
        else if (name.StartsWith("GHOUL"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death2");
            }
        }
        else if (name.StartsWith("MUMMY"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("skeleton_knight"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("back_projection_normal");
            }
        }
        else if (name.StartsWith("UNDEAD"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("UnarmedDeathFront");
            }
        }
        else if (name.StartsWith("VAMPIRE"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("CYCLOP"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("GOBLIN"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("shieldDeath");
            }
        }
        else if (name.StartsWith("KOBOLD"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathWeapon");
            }
        }
        else if (name.StartsWith("ogre"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("normalDeath");
            }
        }
        else if (name.StartsWith("ORC"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("TROLL"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathNormal");
            }
        }
        else if (name.StartsWith("CHIMERA"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("2LegsDeath");
            }
        }
        else if (name.StartsWith("GRIFFON"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathHitTheGround");
            }
        }
        else if (name.StartsWith("HARPY"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("deathHiTheGround");
            }
        }
        else if (name.StartsWith("MANTICORA"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death_B");
            }
        }
        else if (name.StartsWith("WEREWOLF"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }
        else if (name.StartsWith("TREE_ENT"))
        {
            if (GetComponentInChildren<Animation>() != null)
            {
                GetComponentInChildren<Animation>().Play("death");
            }
        }

        

        if(endPath)
        {
            waveScript.lowerTheCurrentCounter(true);
        }
        else
        {
            waveScript.lowerTheCurrentCounter(false);
        }

        if (splineM != null)
        {
            splineM.Stop();
        }
        else
        {
            transform.parent.GetComponent<SWS.splineMove>().Stop();
        }
        // Destruction waits deadAnimationLenght seconds, so the rest of this method runs now and
        // the clip has time to play.
        Destroy(gameObject, deadAnimationLenght);

        GameObject bbb = null;

        // Wyverns, harpies and griffons drop their money 4.7 units below their position and are
        // lowered by the same amount. A griffon drops a further 5.7, 10.4 in all, while its money
        // stays 4.7 below.
        if (name.StartsWith("wyvern") || name.StartsWith("HARPY") || name.StartsWith("GRIFFON"))
        {
            bbb = (GameObject)Instantiate(moneyPrefab, transform.position - new Vector3(0.0f, 4.7f, 0.0f), Quaternion.Euler(-90, 0, 0));
            transform.position = transform.position - new Vector3(0.0f, 4.7f, 0.0f);

            if (name.StartsWith("GRIFFON"))
            {
                transform.position = transform.position - new Vector3(0.0f, 5.7f, 0.0f);
            }
        }
        else
        {
            bbb = (GameObject)Instantiate(moneyPrefab, transform.position, Quaternion.Euler(-90, 0, 0));
        }

        



        // moneyPrefab must carry a gold component, which takes this enemy's money value.
        bbb.GetComponent<gold>().money = money;
        
    }

}
