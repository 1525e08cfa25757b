/*
 * Runs the in-level HUD and player economy. Awake and Start apply the saved input, glow, sound and
 * quality settings, then restore level, money and life. A tower slot picked elsewhere is stored in
 * ObjToChange, and showButtons sends it to the build or the upgrade panel. The T buttons and
 * upgradeTowerButton spend totalMoney. showEndLevelWindow pays a reward and, five seconds later,
 * vypniOkno advances the level, saves it, starts the next wave and unlocks a tower. buildEnabled
 * and upgradeEnabled are shared by the open and close methods and by the delayed vypniKotvy call,
 * which hides the panel backdrops only after the close animation has had time to play.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// HUD controller for one level scene. It owns money, lives and the level number, and the build,
/// upgrade, spell and encyclopedia panels. It persists progress in PlayerPrefs under LASTLEVEL,
/// LASTMONEY and LASTLIFE. Time.timeScale 0 is used for pause and the encyclopedia, and that also
/// holds back every Invoke timer in this class; game over keeps time running for its reload.
/// </summary>
public class guiScript : MonoBehaviour
{
    /// <summary>
    /// Panel objects addressed by fixed index. Entries 0 and 1 are the two build halves and 2 is
    /// the upgrade panel, each driven through its Animator. Entries 3 and 4 are the spell panel and
    /// its button. Entries 5 and 6 are shown whenever a panel opens and hidden again by vypniKotvy.
    /// </summary>
    public GameObject[] animaceNGUI;
    /// <summary>
    /// The three buttons hidden while an encyclopedia view is open and shown again by
    /// closeDetailview.
    /// </summary>
    public GameObject[] activeTlacitka;

    private bool zaply;
    /// <summary>
    /// The tower slot currently selected. The build, upgrade and sell methods all dereference it,
    /// so a slot must be selected before any of their buttons is pressed.
    /// </summary>
    [HideInInspector]
    public GameObject ObjToChange;
    /// <summary>
    /// Both flags mirror which sliding panel is open. openBuild and openUpgrade reset them from the
    /// Animator "open" bool before deciding whether to play the opening animation.
    /// </summary>
    private bool buildEnabled;
    private bool upgradeEnabled;

    /// <summary>
    /// Slot index passed to showButtons. A successful T build uses it to mark the slot in pole.
    /// </summary>
    private int aktualneOznacenaVez;

	/// <summary>
	/// Marks slots where a tower has been built through a T method. It is indexed by
	/// aktualneOznacenaVez, so slot indices must stay within 0 to 50.
	/// </summary>
	private bool[] pole = new bool[51];

	public UILabel money;
    /// <summary>
    /// Spendable money shown in the label. The 300 is replaced in Start by saved values.
    /// </summary>
    private int totalMoney = 300;
    /// <summary>
    /// Running total of money earned through pridatPenize. Spending never lowers it. This is the
    /// figure saved as LASTMONEY, so the next scene load starts with earnings plus initMoney rather
    /// than with the unspent balance.
    /// </summary>
    private int totalMoneyCelkova;
    public AudioSource moneySound;
    public AudioSource buildSound;
    public AudioSource denySound;

    /// <summary>
    /// The Tower arrays are walked by toRight and toLeft with a wrap at 16 entries, and the Minion
    /// arrays with a wrap at 29, so each needs at least that many elements.
    /// </summary>
    public GameObject[] detailViewTowerWindow;
    public GameObject[] detailViewTowerObj;
    public GameObject[] detailViewObjNaPrepnuti;
    public GameObject[] detailViewMinionDesc;
    public GameObject[] detailViewMinionObj;

    public GameObject[] topHintButtons;
    public GameObject[] stars;

    /// <summary>
    /// zamky and priceLabely share their indices with canBuildTower. enableTower hides the first
    /// and shows the second for the same index.
    /// </summary>
    public GameObject[] zamky;
    public GameObject[] priceLabely;

    public GameObject levelCompleteWindow;
    public GameObject gameCompleteWindow;
    public GameObject gameOverWindow;
    public UILabel reward;

    public UILabel zivoty;
    public UILabel wave;
    private int gameSpeed = 1;

    /// <summary>
    /// One cooldown fill per spell, in the same order as canCastSpellsArray.
    /// </summary>
    public FillAmountLower[] cooldownSprites;
    private bool detailViewTower;
    private bool detailViewMinion;
    /// <summary>
    /// Shared position for both encyclopedia views. It is reset to 0 by closeDetailview.
    /// </summary>
    private int detailViewCurrentIndex;

    /// <summary>
    /// Blocks most HUD buttons while true. pauseGame toggles it, and topIcon1 and topIcon2 also set
    /// it before opening the encyclopedia.
    /// </summary>
    private bool gamePaused;
    private bool spellsOpened;

    public ScreenRaycaster screenRay;
    /// <summary>
    /// Which spell was chosen last. It is set to 0 to 3 by spell1 to spell4.
    /// </summary>
    [HideInInspector]
    public int spellIndex;

    /// <summary>
    /// Level or wave number. showEndLevelWindow treats 29 or above as the end of the game.
    /// </summary>
    private int currentLevel = 1;

    /// <summary>
    /// These lists have the same lengths as the encyclopedia wrap counts: 16 towers and 29 minions.
    /// </summary>
    private string[] towers = { "acid", "canon", "crossbow", "crysal", "fire_light", "gatling", "gaus", "hammer", "laser", "machinegun", "mortar", "plasma", "radar", "rocket1", "rocket2", "tesla" };
    private string[] minions = { "_chimera", "_cyclop", "_demon", "_dragon", "_dragonide", "_ent", "_frog", "_ghul", "_goblin", "_golem", "_griffin", "_harpy", "_head", "_hydra", "_manticore", "_mummy", "_ogre", "_orc", "_rat", "_skeleton", "_snake", "_spider", "_troll", "_undead", "_vampire", "viking", "volf", "werewolf", "wyvern" };

    private int currentTowerIndex;
    private int currentMinionIndex;

    public wave waveSkript;

    /// <summary>
    /// One ready flag per spell button. The spell methods clear it when a spell is chosen.
    /// </summary>
    [HideInInspector]
    public bool[] canCastSpellsArray = { true, true, true, true };
    /// <summary>
    /// Unlock flags checked by the T build buttons. Index k is set when level k + 2 is reached.
    /// </summary>
    public bool[] canBuildTower = new bool[15];

    /// <summary>
    /// Starting life for a new run. Start replaces it with LASTLIFE when resuming.
    /// </summary>
    private int life = 20;

    /// <summary>
    /// Hint targets written by hintFunction and read by topIcon1 and topIcon2.
    /// </summary>
    private int firstHintMinion;
    private int secondHintMinion;
    private bool doubleMinion;
	/// <summary>
	/// Allows a single ad on the first pause of the scene.
	/// </summary>
	private bool reklama2 = true;

    public GameObject[] chesty;

    private int chestIndex;



    public GameObject[] detail;

	/// <summary>
	/// Set by game over. It stops a later level-complete window from opening over the game over
	/// screen.
	/// </summary>
	private bool end;

	public GameObject[] reklamy;
	/// <summary>
	/// Cooldown guard for showAd. It stays set until ReklamaFalse runs five seconds later.
	/// </summary>
	private bool Reklama;
	/// <summary>
	/// Chooses which store link the rating popup uses.
	/// </summary>
	public bool Amazon;

	public BloomOptimized kameraSGlowemLOW;
	public BloomOptimized kameraSGlowemLowTower;
	public BloomOptimized kameraSGlowemLowMinions;

	public UISlider slider;
	public UISlider sliderVolume;

	public GameObject jostick;

	public ScreenRaycaster Tap;
	/// <summary>
	/// Per-frame camera offsets set by the joystick press handlers and cleared on release. They are
	/// read in Update.
	/// </summary>
	float horX;
	float vertX;

	/// <summary>
	/// Camera position sampled at the start of each Update.
	/// </summary>
	Vector3 a;

    private void Awake()
    {

		// With the joystick option on, the drag and pan recognizers on the camera are disabled so
		// that touch drags no longer move the view. With it off, the joystick is hidden and those
		// recognizers take over.
		if (PlayerPrefs.GetInt ("joystick") == 1) {
			jostick.SetActive (true);
			screenRay.GetComponent<DragRecognizer> ().enabled = false;
			screenRay.GetComponent<TBPan> ().enabled = false;

		}
        else 
        {
			jostick.SetActive (false);
			screenRay.GetComponent<DragRecognizer> ().enabled = true;
			screenRay.GetComponent<TBPan> ().enabled = true;
		}

		// Here we change Glow to values saved
		kameraSGlowemLOW.intensity = PlayerPrefs.GetFloat("glow");
		kameraSGlowemLowTower.intensity = PlayerPrefs.GetFloat("glow");
		kameraSGlowemLowMinions.intensity = PlayerPrefs.GetFloat("glow");
		// The slider holds the saved intensity divided by 1.2, the inverse of zmenGlow. A saved
		// glow of 0.6 puts the slider at 0.5.
		slider.value = PlayerPrefs.GetFloat ("glow")/1.2f;
		sliderVolume.value = PlayerPrefs.GetFloat ("sound");

		//MUSIC
		AudioListener.volume = PlayerPrefs.GetFloat("sound");
		// A slider value below 0.05, which is an intensity below 0.06, switches all three bloom
		// effects off instead of running them at near-zero strength.
		if (slider.value < 0.05f) {
			kameraSGlowemLOW.enabled = false;
			kameraSGlowemLowTower.enabled = false;
			kameraSGlowemLowMinions.enabled = false;
		} else {
			kameraSGlowemLOW.enabled = true;
			kameraSGlowemLowTower.enabled = true;
			kameraSGlowemLowMinions.enabled = true;
		}
    }

    // Use this for initialization
    void Start()
    {

		// timeScale carries over between scene loads, so it is restored here.
		Time.timeScale = 1f;

		// Each quality tier trims effects and the detail objects. Tiers 1 and 2 destroy both
		// detail objects. Tier 3 keeps detail[0] and tiers above 3 keep both. Quality 0 matches no
		// branch and leaves the scene as it is.
		int quality = QualitySettings.GetQualityLevel ();

        // A start-of-level ad also arms the five-second Reklama guard. If the first pause comes
        // within that window, pauseGame's showAd returns early, but reklama2 is still cleared, so
        // no pause ad follows in this scene.
        showAd();

        // IF quality is low
        if (quality == 1)
        {
            // Destroy game objects
            Destroy(detail[0]);
            Destroy(detail[1]);

            // Disable Script for improve fps 
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;

            // set GLOW to saved value
            slider.value = PlayerPrefs.GetFloat("glow")/1.2f;

            kameraSGlowemLOW.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowTower.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowMinions.intensity = PlayerPrefs.GetFloat("glow");
        }        
        // IF quality is medium
        if (quality == 2)
        {
            // Destroy game objects
            Destroy(detail[0]);
            Destroy(detail[1]);

            // Disable Script for improve fps 
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = false;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;
            Camera.main.GetComponent<BloomOptimized>().enabled = true;

            // set GLOW to saved value
            slider.value = PlayerPrefs.GetFloat("glow") / 1.2f;

            kameraSGlowemLOW.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowTower.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowMinions.intensity = PlayerPrefs.GetFloat("glow");
        }
        // IF quality is Good
        if (quality == 3)
        {
			detail[0].SetActive(true);
            Destroy(detail[1]);

            // Disable Script for improve fps 
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;
            Camera.main.GetComponent<BloomOptimized>().enabled = true;

            // set GLOW to saved value
            slider.value = PlayerPrefs.GetFloat("glow") / 1.2f;

            kameraSGlowemLOW.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowTower.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowMinions.intensity = PlayerPrefs.GetFloat("glow");
        }
        // IF quality is BEST
        if (quality > 3)
        {
			detail[0].SetActive(true);
			detail[1].SetActive(true);

            // Disable Script for improve fps 
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().enabled = true;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Tonemapping>().enabled = false;
 
            Camera.main.GetComponent<BloomOptimized>().enabled = true;

            // set GLOW to saved value
            slider.value = PlayerPrefs.GetFloat("glow") / 1.2f;

            kameraSGlowemLOW.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowTower.intensity = PlayerPrefs.GetFloat("glow");
			kameraSGlowemLowMinions.intensity = PlayerPrefs.GetFloat("glow");
        }


        // Level 1 starts fresh with initMoney and the default 20 lives. Any other saved level
        // resumes with LASTMONEY + initMoney, LASTLIFE and that level. For example, LASTMONEY 150
        // and initMoney 300 give 450 to spend, while totalMoneyCelkova restarts from 150.
        if (PlayerPrefs.GetInt("LASTLEVEL") == 1)
        {
            totalMoney = PlayerPrefs.GetInt("initMoney");
            money.text = "MONEY: " + totalMoney;
            zivoty.text = "LIFE " + life;

        }
        else
        {
            print(PlayerPrefs.GetInt("LASTMONEY"));

            totalMoneyCelkova = PlayerPrefs.GetInt("LASTMONEY");
            totalMoney = PlayerPrefs.GetInt("LASTMONEY") + PlayerPrefs.GetInt("initMoney");
            money.text = "MONEY: " + totalMoney;
            life = PlayerPrefs.GetInt("LASTLIFE");
            zivoty.text = "LIFE " + life;
            currentLevel = PlayerPrefs.GetInt("LASTLEVEL");
            wave.text = "WAVE: " + currentLevel;
            // Replays the unlocks of earlier levels. vypniOkno unlocks tower N-2 on reaching level
            // N, so resuming at level 5 enables towers 0 to 3; levels past 16 unlock nothing more.
            for (int i = 1; i < currentLevel && i < 16; i++)
            {
                enableTower(i - 1);
            }
        }




        // One chest is activated per scene load.
        activateChest();

    }

    public void activateChest()
    {
        // The int overload of Random.Range excludes the upper bound, so the index falls within
        // chesty and chesty must not be empty.
        chestIndex = UnityEngine.Random.Range(0, chesty.Length);

        // activate random chest
        chesty[chestIndex].SetActive(true);
        chesty[chestIndex].GetComponent<chestSkript>().activateChest();
    }

    /// <summary>
    /// Each press handler scales a step of 20 by the frame time at the moment of the press. That
    /// step is then applied every frame until the matching release handler zeroes it. Tap input is
    /// switched off while a direction is held so that the hold is not read as a tap.
    /// </summary>
    public void upX()
    {
		vertX = 20f * Time.deltaTime;
		Tap.enabled = false;
    }

	public void upX2()
	{
		vertX = 0f;
		Tap.enabled = true;
	}

    public void downX()
    {
		vertX =  -20f * Time.deltaTime;
		Tap.enabled = false;
    }

	public void downX2()
	{
		vertX = 0f;
		Tap.enabled = true;
	}

	public void leftX()
	{
		horX = -20f * Time.deltaTime;
		Tap.enabled = false;
	}

	public void leftX2()
	{
		horX = 0f;
		Tap.enabled = true;
	}

	public void rightX()
	{
		horX =  20f * Time.deltaTime;
		Tap.enabled = false;
	}

	public void rightX2()
	{
		horX = 0f;
		Tap.enabled = true;
	}

	public void zmenGlow()
	{
		
		// The slider range is multiplied by 1.2 to give the intensity, and the result is saved as
		// "glow". Awake and Start divide it back. A slider value of 0.5 gives an intensity and
		// saved value of 0.6.
		kameraSGlowemLOW.intensity =   slider.value * 1.2f;
		kameraSGlowemLowTower.intensity=   slider.value * 1.2f;
		kameraSGlowemLowMinions.intensity=   slider.value * 1.2f;

		PlayerPrefs.SetFloat ("glow", slider.value * 1.2f);
		if (slider.value < 0.05f) {
			kameraSGlowemLOW.enabled = false;
			kameraSGlowemLowTower.enabled = false;
			kameraSGlowemLowMinions.enabled = false;
		} else {
			kameraSGlowemLOW.enabled = true;
			kameraSGlowemLowTower.enabled = true;
			kameraSGlowemLowMinions.enabled = true;
		}
	}

	public void Sound()
	{
		// Volume is applied to the global listener and saved as "sound", which Awake reads back.
		AudioListener.volume = sliderVolume.value;
		PlayerPrefs.SetFloat ("sound", sliderVolume.value);
	}

    // Update is called once per frame
    void Update()
    {
		a = screenRay.transform.position;
		// The camera moves by the joystick offsets along its local x and y when either its x lies
		// in 3 to 36 or its z lies in 16 to 46. The checks below use the position sampled before
		// this move, so a step past a bound is pulled back to that bound on the next frame.
		if(a.x >= 3f && 36f >= a.x || a.z >= 16f && 46f >= a.z)
		{
			screenRay.transform.Translate (new Vector3(horX, vertX, 0));
		}
		if(a.x < 3f)
		{
			screenRay.transform.position = new Vector3 (3f, a.y, a.z);
		}
		if(a.x > 36f)
		{
			 screenRay.transform.position = new Vector3 (36, a.y, a.z);
		}
		if(a.z < 16f)
		{
			screenRay.transform.position = new Vector3 (a.x, a.y, 16f);
		}
		if(a.z > 46f)
		{
			screenRay.transform.position = new Vector3 (a.x ,a.y, 46);
		}


		// Escape, which is the back button on Android, toggles pause the same way the pause button
		// does.
		if (Input.GetKeyDown(KeyCode.Escape))
			pauseGame ();


    }

    public void pauseGame()
    {
        // Both side panels are closed before pausing or resuming. Their delayed backdrop hide runs
        // on scaled time, so during a pause it completes only after play resumes.
        closeBuild();
        closeUpgrade();

		if (reklama2) {
			showAd ();
			reklama2 = false;
		}

		// The rating prompt appears only while "rate" is 1 and OnRatePopUpClose has not set
		// "showToast" to 1.
		if (PlayerPrefs.GetInt ("rate") == 1 && PlayerPrefs.GetInt ("showToast") == 0) {
			rate ();
		}

        gamePaused = !gamePaused;

        if (gamePaused)
        {
			if (PlayerPrefs.GetInt ("joystick") == 1) {
				jostick.SetActive (false);
			}
            animaceNGUI[5].SetActive(true);
            animaceNGUI[6].SetActive(true);

            detailViewObjNaPrepnuti[8].SetActive(true);
            detailViewObjNaPrepnuti[14].SetActive(false);
            detailViewObjNaPrepnuti[7].GetComponent<BoxCollider>().enabled = false;

            // A timeScale of 0 freezes gameplay and every Invoke in this class, including
            // ReklamaFalse scheduled just above.
            Time.timeScale = 0;

        }
        else
        {

			// ak je neco zvolene, a zavrie sa PAUSE MENU
			if (ObjToChange != null) {
				ObjToChange.GetComponent<modifyTower> ().sphere.SetActive (false);
				ObjToChange = null;

            }
            closeBuild();
            closeUpgrade();
			if (PlayerPrefs.GetInt ("joystick") == 1) {
				jostick.SetActive (true);
			}
            detailViewObjNaPrepnuti[8].SetActive(false);
            detailViewObjNaPrepnuti[14].SetActive(true);
            detailViewObjNaPrepnuti[7].GetComponent<BoxCollider>().enabled = true;

            Time.timeScale = 1;

        }


    }

    /// <summary>
    /// Opens the tower encyclopedia at currentTowerIndex and freezes time. The side panels are
    /// pushed out to ±200, and closeDetailview moves them back to ±100. The hint setup in
    /// hintFunction chooses which tower appears first.
    /// </summary>
    public void openTowers()
    {
        closeBuild();
        closeUpgrade();
		jostick.SetActive (false);
        animaceNGUI[5].SetActive(true);
        animaceNGUI[6].SetActive(true);
        Time.timeScale = 0;
        topHintButtons[3].SetActive(false);

        detailViewTower = true;

        detailViewObjNaPrepnuti[0].SetActive(false);
        detailViewObjNaPrepnuti[1].SetActive(true);
        detailViewObjNaPrepnuti[2].SetActive(true);
        detailViewObjNaPrepnuti[4].SetActive(false);
        detailViewObjNaPrepnuti[5].SetActive(true);
        detailViewObjNaPrepnuti[6].SetActive(false);
        detailViewObjNaPrepnuti[7].SetActive(false);
        detailViewObjNaPrepnuti[8].SetActive(false);
        detailViewObjNaPrepnuti[9].SetActive(true);
        detailViewObjNaPrepnuti[10].SetActive(true);
        detailViewObjNaPrepnuti[11].SetActive(false);
        detailViewObjNaPrepnuti[12].SetActive(false);
        detailViewObjNaPrepnuti[13].SetActive(false);

        detailViewTowerWindow[currentTowerIndex].SetActive(true);
        detailViewTowerObj[currentTowerIndex].SetActive(true);

    

        animaceNGUI[0].transform.localPosition= new Vector3(-200,0,0);
        animaceNGUI[1].transform.localPosition = new Vector3(200, 0, 0);
        activeTlacitka[0].SetActive(false);
        activeTlacitka[1].SetActive(false);
        activeTlacitka[2].SetActive(false);
    }

    /// <summary>
    /// Opens the minion encyclopedia at currentMinionIndex with the same freeze and panel layout as
    /// openTowers. Entry 10 of detailViewObjNaPrepnuti is not touched here.
    /// </summary>
    public void openMinions()
    {
        closeBuild();
        closeUpgrade();
		jostick.SetActive (false);
        animaceNGUI[5].SetActive(true);
        animaceNGUI[6].SetActive(true);
        Time.timeScale = 0;
        topHintButtons[3].SetActive(false);

        detailViewMinion = true;

        detailViewObjNaPrepnuti[0].SetActive(false);
        detailViewObjNaPrepnuti[1].SetActive(true);
        detailViewObjNaPrepnuti[2].SetActive(true);
        detailViewObjNaPrepnuti[4].SetActive(true);
        detailViewObjNaPrepnuti[5].SetActive(false);
        detailViewObjNaPrepnuti[6].SetActive(false);
        detailViewObjNaPrepnuti[7].SetActive(false);
        detailViewObjNaPrepnuti[8].SetActive(false);
        detailViewObjNaPrepnuti[9].SetActive(true);
        
        detailViewObjNaPrepnuti[11].SetActive(false);
        detailViewObjNaPrepnuti[12].SetActive(false);
        detailViewObjNaPrepnuti[13].SetActive(false);

        detailViewMinionObj[currentMinionIndex].SetActive(true);
        detailViewMinionDesc[currentMinionIndex].SetActive(true);



        animaceNGUI[0].transform.localPosition = new Vector3(-200, 0, 0);
        animaceNGUI[1].transform.localPosition = new Vector3(200, 0, 0);
        activeTlacitka[0].SetActive(false);
        activeTlacitka[1].SetActive(false);
        activeTlacitka[2].SetActive(false);
    }

    /// <summary>
    /// Steps one entry forward in whichever encyclopedia view is open, hiding the old entry before
    /// showing the new one. After the last entry it wraps to the first: tower 15 goes to 0, and
    /// minion 28 goes to 0.
    /// </summary>
    public void toRight()
    {
        if(detailViewTower)
        {
            detailViewTowerWindow[detailViewCurrentIndex].SetActive(false);
            detailViewTowerObj[detailViewCurrentIndex].SetActive(false);
            detailViewCurrentIndex++;
            if(detailViewCurrentIndex == 16)
            {
                detailViewCurrentIndex = 0;
            }
            detailViewTowerWindow[detailViewCurrentIndex].SetActive(true);
            detailViewTowerObj[detailViewCurrentIndex].SetActive(true);
        }

        if (detailViewMinion)
        {
            detailViewMinionDesc[detailViewCurrentIndex].SetActive(false);
            detailViewMinionObj[detailViewCurrentIndex].SetActive(false);
            detailViewCurrentIndex++;
            if (detailViewCurrentIndex == 29)
            {
                detailViewCurrentIndex = 0;
            }
            detailViewMinionDesc[detailViewCurrentIndex].SetActive(true);
            detailViewMinionObj[detailViewCurrentIndex].SetActive(true);
        }

    }

    /// <summary>
    /// Steps one entry back. Below zero it wraps to the last entry: 15 for towers and 28 for
    /// minions.
    /// </summary>
    public void toLeft()
    {
        if (detailViewTower)
        {
            detailViewTowerWindow[detailViewCurrentIndex].SetActive(false);
            detailViewTowerObj[detailViewCurrentIndex].SetActive(false);
            detailViewCurrentIndex--;
            if (detailViewCurrentIndex == -1)
            {
                detailViewCurrentIndex = 15;
            }
            detailViewTowerWindow[detailViewCurrentIndex].SetActive(true);
            detailViewTowerObj[detailViewCurrentIndex].SetActive(true);
        }

        if(detailViewMinion)
        {
            detailViewMinionDesc[detailViewCurrentIndex].SetActive(false);
            detailViewMinionObj[detailViewCurrentIndex].SetActive(false);
            detailViewCurrentIndex--;
            if (detailViewCurrentIndex == -1)
            {
                detailViewCurrentIndex = 28;
            }
            detailViewMinionDesc[detailViewCurrentIndex].SetActive(true);
            detailViewMinionObj[detailViewCurrentIndex].SetActive(true);
        }

    }

    /// <summary>
    /// Takes one life per call. At zero or below, life is clamped to 0, the game over window opens
    /// and saved progress is reset to level 1. The scene is then reloaded after six seconds.
    /// Because LASTLEVEL is 1, Start takes the fresh branch and ignores the LASTMONEY and LASTLIFE
    /// values written here.
    /// </summary>
    public void changeLifeLabel()
    {
        life--;
        if (life <= 0)
        {
            life = 0;
			end = true;
            gameOverWindow.SetActive(true);
            PlayerPrefs.SetInt("LASTLEVEL", 1);
            PlayerPrefs.SetInt("LASTMONEY", 1);
            PlayerPrefs.SetInt("LASTLIFE", 1);
            Invoke("reloadScene",6f);
        }
        zivoty.text = "LIFE " + life;

    }

    public void reloadScene()
    {
        // Clearing any pending reload keeps a direct call and the scheduled call from loading the
        // scene twice.
        CancelInvoke("reloadScene");
        SceneManager.LoadScene("towers_level");
    }



    /// <summary>
    /// Opens the minion encyclopedia at the first hint minion. gamePaused is set before openMinions
    /// so that other buttons stay blocked while the view is open.
    /// </summary>
    public void topIcon1()
    {
        if (gamePaused)
            return;

        gamePaused = true;
        topHintButtons[0].SetActive(false);
        topHintButtons[1].SetActive(false);
        currentMinionIndex = this.firstHintMinion;
        detailViewCurrentIndex = this.firstHintMinion;
        openMinions();

    }

    /// <summary>
    /// Sets the second hint target. When doubleMinion is false, the shared index is set to the
    /// hinted tower before openTowers.
    /// </summary>
    public void topIcon2()
    {
        if (gamePaused)
            return;

        gamePaused = true;
        topHintButtons[0].SetActive(false);
        topHintButtons[1].SetActive(false);
        currentMinionIndex = this.secondHintMinion;
        if (doubleMinion)
        {
            detailViewCurrentIndex = this.secondHintMinion;
            openMinions();
        } else
        {
            detailViewCurrentIndex = currentTowerIndex;
        }
        openTowers();

    }

    public void topIcon3()
    {
        if (gamePaused)
            return;
    }

    public void topIcon4()
    {
        if (gamePaused)
            return;
    }

    /// <summary>
    /// The ratio of lost to total enemies picks stars and a reward in bands of 0.2. For example,
    /// with 20 sent, 3 lost gives 0.15, five stars and 100. With 9 lost the ratio is 0.45, giving
    /// three stars and 50. With 17 lost the ratio is 0.85, giving one star and no money.
    /// </summary>
    public void showEndLevelWindow(int totalCount, int lostCount)
    {
		if (end) {
			return;
		}

        levelCompleteWindow.SetActive(true);

        // With totalCount 0 the float division yields NaN or infinity. No band matches, so every
        // star stays off and the reward label keeps its old text.
        float percent = (float)lostCount / (float)totalCount;
        int index = 0;
        index = 0;

        // All five stars are turned off first, so only the band's count shows.
        while (index < 5)
        {
			
            stars[index].SetActive(false);
            index++;
        }

        if (percent >= 0f && percent < 0.2f)
        {
            index = 0;
            while (index < 5)
            {
                stars[index].SetActive(true);
                index++;
            }
            // The reward goes through pridatPenize, so it is also added to the saved earnings
            // total.
            pridatPenize(100);
            reward.text = "REWARD 100";

        }
        else if (percent >= 0.2f && percent < 0.4f)
        {
            index = 0;
            while (index < 4)
            {
                stars[index].SetActive(true);
                index++;
            }
            pridatPenize(75);
            reward.text = "REWARD 75";
        }
        else if (percent >= 0.4f && percent < 0.6f)
        {
            index = 0;
            while (index < 3)
            {
                stars[index].SetActive(true);
                index++;
            }
            pridatPenize(50);
            reward.text = "REWARD 50";
        }
        else if (percent >= 0.6f && percent < 0.8f)
        {
            index = 0;
            while (index < 2)
            {
                stars[index].SetActive(true);
                index++;
            }
            pridatPenize(25);
            reward.text = "REWARD 25";
        }
        else if (percent >= 0.8f && percent <= 1f)
        {
            stars[0].SetActive(true);
            reward.text = "NO REWARD";
        }

        index = 0;

        // vypniOkno is scheduled before the final-level check so that the check can cancel it.
        // From level 29 up, the game complete window replaces the level window, progress resets to
        // level 1 and the menu loads three seconds later.
        Invoke("vypniOkno", 5f);

        if (currentLevel >= 29)
        {
            CancelInvoke("vypniOkno");
            levelCompleteWindow.SetActive(false);
            gameCompleteWindow.SetActive(true);
            PlayerPrefs.SetInt("LASTLEVEL", 1);
            PlayerPrefs.SetInt("LASTMONEY", 1);
            PlayerPrefs.SetInt("LASTLIFE", 1);
            Invoke("konec", 3f);
        }

    }

    public void konec()
    {
        SceneManager.LoadScene("menu");
    }

    private void zajetHinty()
    {
        // Replays the animation on the hint bar. It is invoked five seconds after vypniOkno plays
        // "TopDown" on the same Animator.
        topHintButtons[4].GetComponent<Animator>().Play("TopUp");
    }

    /// <summary>
    /// Maps each level from 2 to 29 to the hint pictures and targets. From level 17 up, the second
    /// argument is "_golem", which hintFunction treats as "no second button". Levels outside 2 to
    /// 29 leave the previous hint in place.
    /// </summary>
    private void showSomeHints(int level)
    {
        if (level == 2)
        {
            // bludicky s laserem
            hintFunction("_head", "laser", 3, 0, 3, false);
        }
        else if (level == 3)
        {
            hintFunction("_demon", "acid", 2, 0, 2, false);
        }
        else if (level == 4)
        {
            // pavuk s kanonom
            hintFunction("_spider", "canon", 6, 0, 5, false);
        }
        else if (level == 5)
        {
            //rat s radarom
            hintFunction("_rat", "radar", 1, 0, 1, false);
        }
        else if (level == 6)
        {
            // hada s rocketom
            hintFunction("_snake", "rocket1", 0, 0, 15, false);
        }
        else if (level == 7)
        {
            // volfa s mortarom
            hintFunction("_volf", "mortar", 7, 0, 12, false);
        }
        else if (level == 8)
        {
            // drakolida s Crystalom
            hintFunction("_dragonide", "crystal", 8, 0, 4, false);
        }
        else if (level == 9)
        {
            // hydra s fire_light
            hintFunction("_hydra", "fire_light", 9, 0, 10, false);
        }
        else if (level == 10)
        {
            hintFunction("_frog", "machinegun", 10, 0, 13, false);
        }
        else if (level == 11)
        {
            hintFunction("_dragon", "crossbow", 11, 0, 11, false);
        }
        else if (level == 12)
        {
            hintFunction("_wyvern", "rocket2", 12, 0, 8, false);
        }
        else if (level == 13)
        {
            hintFunction("_ghul", "hammer", 13, 0, 6, false);
        }
        else if (level == 14)
        {
            //muma s tesla
            hintFunction("_mummy", "tesla",14, 0, 14, false);
        }
        else if (level == 15)
        {
            hintFunction("_skeleton", "gaus", 15, 0, 7, false);
        }
        else if (level == 16)
        {
            //ziva muma s plasma 
            hintFunction("_undead", "plasma", 16, 0, 9, false);
        }
        else if (level == 17)
        {
            hintFunction("_vampire", "_golem", 17, 4, 0, true);
        }
        else if (level == 18)
        {
            // cyklop s golemom
            hintFunction("_cyclop", "_golem", 18, 4, 0, true);
        }
        else if (level == 19)
        {
            hintFunction("_goblin", "_golem", 19, 4, 0, true);
        }
        else if (level == 20)
        {
            hintFunction("_viking", "_golem", 20, 4,0,true);
        }
        else if (level == 21)
        {
            //ogra s Golemom
            hintFunction("_ogre", "_golem", 21, 4, 0,true);
        }
        else if (level == 22)
        {
            hintFunction("_orc", "_golem", 22, 4,0,true);
        }
        else if (level == 23)
        {
            //troll s Golemom
            hintFunction("_troll", "_golem", 23, 4,0,true);
        }
        else if (level == 24)
        {
            //chimera s Golemom
            hintFunction("_chimera", "_golem", 24, 4,0,true);
        }
        else if (level == 25)
        {
            // griffin s Golemom
            hintFunction("_griffin", "_golem", 25, 4, 0, true);
        }
        else if (level == 26)
        {
            //harpy s Golemom
            hintFunction("_harpy", "_golem", 26, 4, 0, true);
        }
        else if (level == 27)
        {
            //manticore s Golemom
            hintFunction("_manticore", "_golem", 27, 4, 0, true);
        }
        else if (level == 28)
        {
            // werewolf s Golemom
            hintFunction("_werewolf", "_golem", 28, 4, 0, true);
        }
        else if (level == 29)
        {
            hintFunction("_ent", "_golem", 5, 4, 0, true);
        }
    }

    /// <summary>
    /// Shows the first hint button with sprite1 as both its current and normal sprite, so hover and
    /// press states keep the picture. It then records the minion and tower indices that topIcon1
    /// and topIcon2 open to.
    /// </summary>
    private void hintFunction(string sprite1, string sprite2, int firstM, int secondM, int towerI, bool doubleM)
    {
        topHintButtons[0].SetActive(true);
        topHintButtons[1].SetActive(true);
        topHintButtons[0].GetComponent<UISprite>().spriteName = sprite1;
        topHintButtons[0].GetComponent<UIButton>().normalSprite = sprite1;

        if (sprite2 != "_golem")
        {
            topHintButtons[1].GetComponent<UISprite>().spriteName = sprite2;
            topHintButtons[1].GetComponent<UIButton>().normalSprite = sprite2;
        } else
        {
            topHintButtons[1].SetActive(false);
        }

        firstHintMinion = firstM;
        secondHintMinion = secondM;
        doubleMinion = doubleM;
        currentTowerIndex = towerI;
    }

    /// <summary>
    /// Runs five seconds after showEndLevelWindow. It advances the level, saves level, earnings and
    /// life, and starts the next wave before the hints and the unlock are updated. A reload after
    /// this point resumes at the new level.
    /// </summary>
    private void vypniOkno()
    {
        CancelInvoke("vypniOkno");

        levelCompleteWindow.SetActive(false);
        // Only the first two star objects are switched off here. showEndLevelWindow clears all
        // five before setting them again.
        for (int i = 0; i < 2; i++)
        {
            stars[i].SetActive(false);
        }
        currentLevel++;
        PlayerPrefs.SetInt("LASTLEVEL", currentLevel);
        PlayerPrefs.SetInt("LASTMONEY", totalMoneyCelkova);
        PlayerPrefs.SetInt("LASTLIFE", life);
        
        waveSkript.sendNextWave(currentLevel);

        topHintButtons[4].GetComponent<Animator>().Play("TopDown");
        Invoke("zajetHinty", 5f);
        // The hints are drawn for the new level number.
        showSomeHints(currentLevel);



        wave.text = "WAVE: " + currentLevel;

        // Reaching level N unlocks tower N - 2 for N from 2 to 16. Start replays the same rule
        // when resuming.
        if (currentLevel == 2)
        {
            enableTower(0);
        }
        else if (currentLevel == 3)
        {
            enableTower(1);
        }
        else if (currentLevel == 4)
        {
            enableTower(2);
        }
        else if (currentLevel == 5)
        {
            enableTower(3);
        }
        else if (currentLevel == 6)
        {
            enableTower(4);
        }
        else if (currentLevel == 7)
        {
            enableTower(5);
        }
        else if (currentLevel == 8)
        {
            enableTower(6);
        }
        else if (currentLevel == 9)
        {
            enableTower(7);
        }
        else if (currentLevel == 10)
        {
            enableTower(8);
        }
        else if (currentLevel == 11)
        {
            enableTower(9);
        }
        else if (currentLevel == 12)
        {
            enableTower(10);
        }
        else if (currentLevel == 13)
        {
            enableTower(11);
        }
        else if (currentLevel == 14)
        {
            enableTower(12);
        }
        else if (currentLevel == 15)
        {
            enableTower(13);
        }
        else if (currentLevel == 16)
        {
            enableTower(14);
        }

    }

    /// <summary>
    /// index must be a valid position in zamky, priceLabely and canBuildTower, which is 0 to 14 for
    /// canBuildTower.
    /// </summary>
    private void enableTower(int index)
    {
        zamky[index].SetActive(false);
        priceLabely[index].SetActive(true);
        canBuildTower[index] = true;
    }

    /// <summary>
    /// Toggles the spell tray with paired Animator clips on the tray and its button. Opening the
    /// tray clears screenRay.canCastSpells, so a tap cannot cast until a spell button schedules
    /// spell1Enable.
    /// </summary>
    public void openSpells()
    {

        if (gamePaused)
            return;
        if (spellsOpened)
        {
            animaceNGUI[4].GetComponent<Animator>().StopPlayback();
            animaceNGUI[4].GetComponent<Animator>().Play("SpellsButtonUp");
            animaceNGUI[3].GetComponent<Animator>().StopPlayback();
            animaceNGUI[3].GetComponent<Animator>().Play("SpellsDown");
            spellsOpened = false;
        }
        else
        {
            screenRay.canCastSpells = false;
            animaceNGUI[4].GetComponent<Animator>().StopPlayback();
            animaceNGUI[4].GetComponent<Animator>().Play("SpellsButtonDown");
            animaceNGUI[3].GetComponent<Animator>().StopPlayback();
            animaceNGUI[3].GetComponent<Animator>().Play("SpellsUp");
            spellsOpened = true;
        }
    }

    /// <summary>
    /// Selects spell 0 if its ready flag is set. The flag is cleared, the cooldown fill restarts
    /// from full, and casting is re-enabled on the camera half a second later. When the flag is not
    /// set, the press does nothing.
    /// </summary>
    public void spell1()
    {
        if (gamePaused)
            return;

        if (canCastSpellsArray[0])
        {
            canCastSpellsArray[0] = false;
            spellIndex = 0;
            // Cancelling first keeps only one re-enable pending, so choosing another spell within
            // half a second restarts the delay.
            CancelInvoke("spell1Enable");
            Invoke("spell1Enable", 0.5f);
            cooldownSprites[0].toOne();
            cooldownSprites[0].refill = true;
        }

    }

    /// <summary>
    /// Shared by all four spell buttons. It only re-enables casting. The chosen spell is read from
    /// spellIndex.
    /// </summary>
    void spell1Enable()
    {
        screenRay.canCastSpells = true;
    }

    /// <summary>
    /// Same flow as spell1 for spell 1, using the shared spell1Enable.
    /// </summary>
    public void spell2()
    {
        if (gamePaused)
            return;
        if (canCastSpellsArray[1])
        {
            canCastSpellsArray[1] = false;
            spellIndex = 1;
            CancelInvoke("spell1Enable");
            Invoke("spell1Enable", 0.5f);
            cooldownSprites[1].toOne();
            cooldownSprites[1].refill = true;
        }
    }

    /// <summary>
    /// Same flow as spell1 for spell 2.
    /// </summary>
    public void spell3()
    {
        if (gamePaused)
            return;
        if (canCastSpellsArray[2])
        {
            canCastSpellsArray[2] = false;
            spellIndex = 2;

            CancelInvoke("spell1Enable");
            Invoke("spell1Enable", 0.5f);
            cooldownSprites[2].toOne();
            cooldownSprites[2].refill = true;
        }
    }

    /// <summary>
    /// Same flow as spell1 for spell 3.
    /// </summary>
    public void spell4()
    {
        if (gamePaused)
            return;
        if (canCastSpellsArray[3])
        {
            canCastSpellsArray[3] = false;
            spellIndex = 3;
            CancelInvoke("spell1Enable");
            Invoke("spell1Enable", 0.5f);
            cooldownSprites[3].toOne();
            cooldownSprites[3].refill = true;
        }
    }

    public void PlayMoneySound()
    {
        moneySound.Play();
    }

    /// <summary>
    /// Every gain, including rewards and sell refunds, updates both the balance and the saved
    /// earnings total. The earnings total is written to LASTMONEY at once.
    /// </summary>
    public void pridatPenize(int hodnota)
    {
        totalMoneyCelkova = totalMoneyCelkova + hodnota;
        PlayerPrefs.SetInt("LASTMONEY", totalMoneyCelkova);

        totalMoney = totalMoney + hodnota;
        money.text = "MONEY : " + totalMoney;
    }

    /// <summary>
    /// Spending lowers only the balance. totalMoneyCelkova and LASTMONEY are untouched.
    /// </summary>
    void odebratPenize(int hodnota)
    {
        totalMoney = totalMoney - hodnota;
        money.text = "MONEY: " + totalMoney;
    }

    /// <summary>
    /// An empty slot opens the build panel. A slot that has a tower and is marked in pole opens the
    /// upgrade panel and closes the build panel first. A slot that has a tower but no pole mark
    /// gets no panel.
    /// </summary>
    public void showButtons(int index)
    {
        aktualneOznacenaVez = index;
		if (ObjToChange.GetComponentInChildren<setTower>().activeTower == null) {
			openBuild ();
		} else {
		
			if (pole [index]) {
				if (buildEnabled)
					closeBuild ();
				openUpgrade ();
			}
		}
    }

    public void closeDetailview()
    {
        // Both start indices return to 0, so the next plain open begins at the first entry unless
        // a hint sets them again.
        currentTowerIndex = 0;
        currentMinionIndex = 0;
        detailViewObjNaPrepnuti[0].SetActive(true);
        detailViewObjNaPrepnuti[1].SetActive(false);
        detailViewObjNaPrepnuti[2].SetActive(false);
        detailViewObjNaPrepnuti[3].SetActive(false);
        detailViewObjNaPrepnuti[4].SetActive(false);
        detailViewObjNaPrepnuti[5].SetActive(false);
        detailViewObjNaPrepnuti[6].SetActive(true);
        detailViewObjNaPrepnuti[7].SetActive(true);
        detailViewObjNaPrepnuti[8].SetActive(true);
        detailViewObjNaPrepnuti[9].SetActive(false);
        detailViewObjNaPrepnuti[11].SetActive(true);
        detailViewObjNaPrepnuti[12].SetActive(true);
        detailViewObjNaPrepnuti[13].SetActive(true);

        animaceNGUI[0].SetActive(true);
        animaceNGUI[1].SetActive(true);
        animaceNGUI[2].SetActive(true);

        animaceNGUI[0].transform.localPosition = new Vector3(-100, 0, 0);
        animaceNGUI[1].transform.localPosition = new Vector3(100, 0, 0);



        // Only the view that was open has its current entry hidden. The shared index is reset
        // afterwards.
        if (detailViewTower)
        {
            detailViewTower = false;
            detailViewObjNaPrepnuti[10].SetActive(false);
            detailViewTowerWindow[detailViewCurrentIndex].SetActive(false);
            detailViewTowerObj[detailViewCurrentIndex].SetActive(false);
        }

        if(detailViewMinion)
        {
            detailViewMinion = false;

            detailViewMinionDesc[detailViewCurrentIndex].SetActive(false);
            detailViewMinionObj[detailViewCurrentIndex].SetActive(false);
        }

        detailViewCurrentIndex = 0;

        activeTlacitka[0].SetActive(true);
        activeTlacitka[1].SetActive(true);
        activeTlacitka[2].SetActive(true);

    }

    /// <summary>
    /// Charges getPrice at the tower's current activeIndex. It then replaces the tower with
    /// activeIndex + 1, deactivating the old one first. The balance may reach exactly zero. A
    /// shortfall plays the deny sound. When canBeUpgraded is false nothing happens.
    /// </summary>
    public void upgradeTowerButton()
    {
        if (gamePaused)
            return;
        if (ObjToChange.GetComponentInChildren<setTower>().canBeUpgraded())
        { 
            int index = ObjToChange.GetComponentInChildren<setTower>().activeIndex;
            float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(index);

            // The check uses the float price, while the charge truncates it. A price of 99.5
            // against 100 money is allowed and costs 99. A price of 100.5 is refused.
            if ((totalMoney - towerPrice) >= 0)
            {
                 odebratPenize((int)towerPrice);
                print(ObjToChange.name);
                    ObjToChange.GetComponentInChildren<setTower>().deactivateTower();
                    ObjToChange.GetComponentInChildren<setTower>().upgradeTower(index + 1);
            }
            else
            {
                denySound.Play();
            }
        }
    }

    /// <summary>
    /// Refunds 75% of getPriceToSell, truncated. A price of 150 gives 112.5, so 112 is paid. The
    /// slot is then deselected and the upgrade panel closed.
    /// </summary>
    public void sellTower()
    {
        if (gamePaused)
            return;
        float price = ObjToChange.GetComponentInChildren<setTower>().getPriceToSell();
        pridatPenize((int)(price*0.75f));
        ObjToChange.GetComponent<modifyTower>().sphere.SetActive(false);
        ObjToChange.GetComponentInChildren<setTower>().deactivateTower();
        ObjToChange = null;
        closeUpgrade();
    }

    /// <summary>
    /// Closes the upgrade panel and deselects the slot. It requires a selected slot.
    /// </summary>
    public void closeUpgradeButton()
    {
        if (gamePaused)
            return;
        closeUpgrade();
        ObjToChange.GetComponent<modifyTower>().sphere.SetActive(false);
        ObjToChange = null;
    }

    /// <summary>
    /// Acts only when a slot is selected, and in that case also drops the selection.
    /// </summary>
    public void closeBuildButton()
    {
        if (gamePaused)
            return;
		if (ObjToChange != null) {
			ObjToChange.GetComponent<modifyTower> ().sphere.SetActive (false);
			ObjToChange = null;
			closeBuild ();
		}
    }

    void openBuild()
    {
        if (gamePaused)
            return;

        // If the Animator already reports the panel open, buildEnabled is reset so that the
        // opening clips play again instead of being skipped.
        if (animaceNGUI[0].GetComponent<Animator>().GetBool("open"))
        {
            buildEnabled = false;
        }

        if (!buildEnabled)
        {
            animaceNGUI[5].SetActive(true);
            animaceNGUI[6].SetActive(true);
            animaceNGUI[0].GetComponent<Animator>().SetBool("open", true);
            animaceNGUI[1].GetComponent<Animator>().SetBool("open", true);
            animaceNGUI[0].GetComponent<Animator>().Play("LToRight");
            animaceNGUI[1].GetComponent<Animator>().Play("RToLeft");
            buildEnabled = true;

            // Opening the build panel closes the upgrade panel, so only one of the two is open at
            // a time.
            if (upgradeEnabled)
            {

                closeUpgrade();
                upgradeEnabled = false;

            }
        }
    }

    /// <summary>
    /// Plays the closing clips and schedules vypniKotvy after 1.05 s to hide the backdrops once the
    /// clips have run. The pending call is cancelled first so that only the latest close counts.
    /// </summary>
    public void closeBuild()
    {
        if (buildEnabled)
        {
            animaceNGUI[0].GetComponent<Animator>().SetBool("close", false);
            animaceNGUI[1].GetComponent<Animator>().SetBool("close", false);
            animaceNGUI[0].GetComponent<Animator>().Play("LToLeft");
            animaceNGUI[1].GetComponent<Animator>().Play("RToRight");
            buildEnabled = false;

            CancelInvoke("vypniKotvy");

            Invoke("vypniKotvy", 1.05f);

        }
    }

    /// <summary>
    /// Runs after a close. If the build panel was reopened in the meantime it does nothing. With
    /// both panels closed it hides entries 5 and 6. With only the upgrade panel open it hides entry
    /// 5 and leaves entry 6, which openUpgrade shows.
    /// </summary>
    private void vypniKotvy()
    {
        if (buildEnabled)
            return;

        if(!upgradeEnabled && !buildEnabled)
        {
            animaceNGUI[5].SetActive(false);
            animaceNGUI[6].SetActive(false);
        } else if(upgradeEnabled)
        {
            animaceNGUI[5].SetActive(false);
        }

    }

	/// <summary>
	/// Shows the rating popup with the store link chosen by the Amazon flag. OnRatePopUpClose
	/// receives the result.
	/// </summary>
	public void rate(){

		if (!Amazon) {
			AndroidRateUsPopUp.Create ("Rate Us", 
				"Do you like the game? Please support us and add 5 star rating in the store. THX!\n\n PT: Você gosta do jogo? Por favor, apoiem-nos e adicione classificação de 5 estrelas na loja. Obrigado!\n\n ID: Apakah Anda menyukai permainan? Kami mohon dukungan dan menambahkan rating bintang 5 di toko. Terima kasih!\n\n ES: Si te gusta nuestro juego se puede disfrutar de nuestros otros juegos. Por favor, intente nuestros otros juegos. GRACIAS\n\n FR: Si vous aimez notre jeu, vous pouvez profiter de nos autres jeux. S'il vous plaît essayer nos autres jeux. MERCI"
				, "market://details?id=com.welnetra.td"
				).ActionComplete += OnRatePopUpClose;
		}

		if (Amazon) {
			AndroidRateUsPopUp.Create ("Rate Us", 
				"Do you like the game? Please support us and add 5 star rating in the store. THX!\n\n PT: Você gosta do jogo? Por favor, apoiem-nos e adicione classificação de 5 estrelas na loja. Obrigado!\n\n ID: Apakah Anda menyukai permainan? Kami mohon dukungan dan menambahkan rating bintang 5 di toko. Terima kasih!\n\n ES: Si te gusta nuestro juego se puede disfrutar de nuestros otros juegos. Por favor, intente nuestros otros juegos. GRACIAS\n\n FR: Si vous aimez notre jeu, vous pouvez profiter de nos autres jeux. S'il vous plaît essayer nos autres jeux. MERCI"
				, "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=BravoVio&node=2350149011"
				).ActionComplete += OnRatePopUpClose;
		}
	}

	/// <summary>
	/// Rated or declined sets showToast to 1, which stops further prompts from pauseGame. The first
	/// "remind" keeps prompts on and records remindValue. A second "remind" finds remindValue
	/// already 1 and turns them off.
	/// </summary>
	private void OnRatePopUpClose (AndroidDialogResult result) 
	{
		switch (result) {
		case AndroidDialogResult.RATED:
			PlayerPrefs.SetInt ("showToast", 1);
			break;
		case AndroidDialogResult.REMIND:

			PlayerPrefs.SetInt ("showToast", 0);
			if (PlayerPrefs.GetInt ("remindValue") == 1) {
				PlayerPrefs.SetInt ("showToast", 1);
			}
			PlayerPrefs.SetInt ("remindValue", 1);
			break;
		case AndroidDialogResult.DECLINED:
			PlayerPrefs.SetInt ("showToast", 1);
			break;
		}
	}

	/// <summary>
	/// Shows at most one ad per five seconds of scaled time. Ads rotate through the three reklamy
	/// slots using the saved "ad" counter. A saved 2 shows slot 2 and stores 0. A value outside 0
	/// to 2, such as 5, shows nothing, becomes 6 and is stored as 0.
	/// </summary>
	public void showAd(){
		if (Reklama) {
			return;
		}
		Reklama = true;

		int i = PlayerPrefs.GetInt ("ad");
		if (i == 0) {
			reklamy [i].GetComponent<UnityAdsPlay> ().ShowAd ();
		}
		if (i == 1) {
			reklamy [i].GetComponent<Applovin_example> ().showAddFullScreen ();
		}
		if (i == 2) {
			reklamy [i].GetComponent<ChartBoostC> ().ShowCharboostAd ();
		}

		i++;
		if (i > 2) {
			i = 0;
		}

		PlayerPrefs.SetInt ("ad", i);

		Invoke ("ReklamaFalse", 5f);
	}

	private void ReklamaFalse (){
		Reklama = false;
	}

    /// <summary>
    /// Same Animator check as openBuild. Opening the upgrade panel shows backdrop 6 and closes the
    /// build panel if it is open.
    /// </summary>
    void openUpgrade()
    {
        if (animaceNGUI[2].GetComponent<Animator>().GetBool("open"))
        {
            upgradeEnabled = false;
        }

        if (!upgradeEnabled)
        {
            animaceNGUI[6].SetActive(true);
            upgradeEnabled = true;

            animaceNGUI[2].GetComponent<Animator>().StopPlayback();
            animaceNGUI[2].GetComponent<Animator>().SetBool("open", true);
            animaceNGUI[2].GetComponent<Animator>().Play("activeToLeft");

            if (buildEnabled)
            {
                closeBuild();
                buildEnabled = false;

            }
        }
    }

    /// <summary>
    /// Schedules vypniKotvy after 0.66 s, replacing any pending call, including one left by
    /// closeBuild. The flag is cleared before the call runs, so vypniKotvy sees the panel as
    /// closed.
    /// </summary>
    void closeUpgrade()
    {
        if (upgradeEnabled)
        {
            CancelInvoke("vypniKotvy");

            Invoke("vypniKotvy", 0.66f);
            upgradeEnabled = false;
            animaceNGUI[2].GetComponent<Animator>().SetBool("close", false);
            animaceNGUI[2].GetComponent<Animator>().StopPlayback();
            animaceNGUI[2].GetComponent<Animator>().Play("activeToRight");
        }
    }

    /// <summary>
    /// Builds tower type 0, which needs no unlock. Each T method follows the same steps: check the
    /// price, play the build sound, charge the truncated price, activate the tower, mark the slot
    /// in pole, and swap the build panel for the upgrade panel. When money is short, nothing
    /// happens.
    /// </summary>
    public void T1()
    {
        if (gamePaused)
            return;

        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(0);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(0);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[3] at level 5. Build indices step by three from T1's 0, and
    /// upgrades reach activeIndex + 1.
    /// </summary>
    public void T2()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[3])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(3);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(3);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[1] at level 3. Builds tower index 6.
    /// </summary>
    public void T3()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[1])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(6);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(6);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[0] at level 2, the first unlock. Builds tower index 9.
    /// </summary>
    public void T4()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[0])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(9);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(9);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }
 
    /// <summary>
    /// Unlocked by canBuildTower[6] at level 8. Builds tower index 12.
    /// </summary>
    public void T5()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[6])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(12);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(12);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[2] at level 4. Builds tower index 15.
    /// </summary>
    public void T6()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[2])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(15);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(15);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[11] at level 13. Builds tower index 18.
    /// </summary>
    public void T7()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[11])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(18);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(18);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }


    /// <summary>
    /// Unlocked by canBuildTower[13] at level 15. Builds tower index 21.
    /// </summary>
    public void T8()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[13])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(21);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(21);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[4] at level 6. Builds tower index 24.
    /// </summary>
    public void T9()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[4])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(24);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(24);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[12] at level 14. Builds tower index 27.
    /// </summary>
    public void T10()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[12])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(27);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(27);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[8] at level 10. Builds tower index 30.
    /// </summary>
    public void T11()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[8])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(30);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(30);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[5] at level 7. Builds tower index 33.
    /// </summary>
    public void T12()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[5])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(33);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(33);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[9] at level 11. Builds tower index 36.
    /// </summary>
    public void T13()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[9])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(36);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(36);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[7] at level 9. Builds tower index 39.
    /// </summary>
    public void T14()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[7])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(39);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(39);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[14] at level 16, the last unlock. Builds tower index 42.
    /// </summary>
    public void T15()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[14])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(42);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(42);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }

    /// <summary>
    /// Unlocked by canBuildTower[10] at level 12. Builds tower index 45, the highest build index.
    /// </summary>
    public void T16()
    {
        if (gamePaused)
            return;
        if (!canBuildTower[10])
            return;
        float towerPrice = ObjToChange.GetComponentInChildren<setTower>().getPrice(45);

        if ((totalMoney - towerPrice) >= 0)
        {
            buildSound.Play();
            odebratPenize((int)towerPrice);
            ObjToChange.GetComponentInChildren<setTower>().activateTower(45);
            pole[aktualneOznacenaVez] = true;
            closeBuild();
            openUpgrade();
        }
    }
}
