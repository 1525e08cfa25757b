/*
 * Runs the main menu scene. On load it resets per-run values and writes default preferences on
 * first launch. It then restores the saved quality level and the joystick toggle, and when Amazon
 * is false it schedules a connect step that may show a rating prompt. The public methods are UI
 * handlers that swap panels, load the game scene, change quality or open outside pages. State is
 * shared only through PlayerPrefs keys: "quality" is written by low/normal/high/ultra and read in
 * Awake, and "showToast"/"remindValue" are written by OnRatePopUpClose and read by googleConnect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour
{
	
    const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    public Texture2D ImageToShare;
    /// <summary>
    /// options hides index 0 and shows index 1, and optionsBack does the reverse, so the array
    /// needs at least two entries or those handlers throw IndexOutOfRangeException.
    /// </summary>
    public GameObject[] tlacitkaMenu;
    /// <summary>
    /// Chooses the link set for rate, moregames and hra1–hra4, and when true it also skips the
    /// delayed googleConnect call in Awake.
    /// </summary>
    public bool Amazon;

    public UIToggle toggle;

    

    private void Awake ()
    {
        // Resets the time scale to 1 so the menu runs at normal speed whatever value it had before
        // this scene loaded.
        Time.timeScale = 1f;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Cleared on every menu load, not only on first launch.
        PlayerPrefs.SetFloat("damageDone", 0);

        // A missing "ad" key marks a first launch, so these defaults are written once, e.g.
        // initMoney 300, money 0 and quality 1.
        if (!PlayerPrefs.HasKey("ad"))
        {
            QualitySettings.SetQualityLevel(1);

            PlayerPrefs.SetInt("ad", 0);
            PlayerPrefs.SetInt("facebook", 0);
            PlayerPrefs.SetInt("youtube", 0);
            PlayerPrefs.SetInt("google", 0);          
            PlayerPrefs.SetInt("initMoney", 300);
            PlayerPrefs.SetInt("money", 0);
            PlayerPrefs.SetInt("showToast", 0);
            PlayerPrefs.SetInt("remindValue", 0);
            PlayerPrefs.SetInt("rate", 0);
            PlayerPrefs.SetInt("quality", 1);
            PlayerPrefs.SetInt("LASTLEVEL", 1);
            PlayerPrefs.SetInt("LASTMONEY", 1);
            PlayerPrefs.SetInt("LASTLIFE", 1);           
        }

        // Checked apart from the block above, so joystick, glow and sound get their defaults even
        // when "ad" already exists.
        if (!PlayerPrefs.HasKey("joystick"))
        {
            PlayerPrefs.SetInt("joystick",1);
            PlayerPrefs.SetFloat("glow",0);
            PlayerPrefs.SetFloat("sound",1);
        }


        // Any stored value other than 1 starts the toggle inactive.
        if (PlayerPrefs.GetInt("joystick") == 1)
        {
            toggle.startsActive = true;
        }
        else
        {
            toggle.startsActive = false;
        }



        print(PlayerPrefs.GetInt("joystick"));


        if (!Amazon)
        {
            // Invoke finds the method by its name string after 0.5 seconds, so renaming
            // googleConnect means changing this string too.
            Invoke("googleConnect", 0.5f);
        }
        

        // Stored values outside 1–4 leave the current quality level as it is.
        if (PlayerPrefs.GetInt("quality") == 1)
        {
            QualitySettings.SetQualityLevel(1);
        }
        else if (PlayerPrefs.GetInt("quality") == 2)
        {
            QualitySettings.SetQualityLevel(2);
        }
        else if (PlayerPrefs.GetInt("quality") == 3)
        {
            QualitySettings.SetQualityLevel(3);
        }
        else if (PlayerPrefs.GetInt("quality") == 4)
        {
            QualitySettings.SetQualityLevel(4);
        }
    }

    /// <summary>
    /// Flips the stored flag; a value other than 0 or 1 is treated like 0 and becomes 1.
    /// </summary>
    public void checkbox()
    {
        if (PlayerPrefs.GetInt("joystick") == 1)
        {
            PlayerPrefs.SetInt("joystick", 0);
        }
        else
        {
            PlayerPrefs.SetInt("joystick", 1);
        }

    }
		
    public void play()
    {
        SceneManager.LoadScene("towers_level");
    }

    
    public void leaderboards()
    {
        GooglePlayManager.Instance.ShowLeaderBoardById(LEADERBOARD_ID);
        print("leaderboard");
    }



    public void options()
    {
        tlacitkaMenu[0].SetActive(false);
        tlacitkaMenu[1].SetActive(true);

    }

    public void optionsBack()
    {
        tlacitkaMenu[0].SetActive(true);
        tlacitkaMenu[1].SetActive(false);

    }


    public void exit()
    {
        Application.Quit();
    }

    public void moregames()
    {
        if (!Amazon)
        {
            Application.OpenURL("market://search?q=pub:WelneTra");
        }
        if (Amazon)
        {
            Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=BravoVio&node=2350149011");
        }
    }


    /// <summary>
    /// The prompt appears only while "rate" is 1 and "showToast" is still 0; OnRatePopUpClose sets
    /// "showToast" to 1 to stop later prompts.
    /// </summary>
    void googleConnect()
    {
        GooglePlayConnection.instance.Connect();
    if (PlayerPrefs.GetInt("rate") == 1 && PlayerPrefs.GetInt("showToast")==0)
        {
            rate();
        }

       
    }
    



    /// <summary>
    /// The two branches build the same dialog and differ only in the store link. Each call creates
    /// a new popup and attaches OnRatePopUpClose to it.
    /// </summary>
    public void rate()
    {
        if (!Amazon)
        {
            AndroidRateUsPopUp pop = AndroidRateUsPopUp.Create("Rate Us", "Do you like the game? Please support us and add 5 star rating in the store. THX!\n\n PT: Você gosta do jogo? Por favor, apoiem-nos e adicione classificação de 5 estrelas na loja. Obrigado!\n\n ID: Apakah Anda menyukai permainan? Kami mohon dukungan dan menambahkan rating bintang 5 di toko. Terima kasih!\n\n ES: Si te gusta nuestro juego se puede disfrutar de nuestros otros juegos. Por favor, intente nuestros otros juegos. GRACIAS\n\n FR: Si vous aimez notre jeu, vous pouvez profiter de nos autres jeux. S'il vous plaît essayer nos autres jeux. MERCI", "market://details?id=com.welnetra.td");
            pop.ActionComplete += OnRatePopUpClose;
        }
        if (Amazon)
        {
            AndroidRateUsPopUp pop = AndroidRateUsPopUp.Create("Rate Us", "Do you like the game? Please support us and add 5 star rating in the store. THX!\n\n PT: Você gosta do jogo? Por favor, apoiem-nos e adicione classificação de 5 estrelas na loja. Obrigado!\n\n ID: Apakah Anda menyukai permainan? Kami mohon dukungan dan menambahkan rating bintang 5 di toko. Terima kasih!\n\n ES: Si te gusta nuestro juego se puede disfrutar de nuestros otros juegos. Por favor, intente nuestros otros juegos. GRACIAS\n\n FR: Si vous aimez notre jeu, vous pouvez profiter de nos autres jeux. S'il vous plaît essayer nos autres jeux. MERCI", "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=BravoVio&node=2350149011");
            pop.ActionComplete += OnRatePopUpClose;

        }


    }


    /// <summary>
    /// Trace for REMIND: the first time, remindValue is 0, so showToast stays 0 and remindValue
    /// becomes 1. The second REMIND finds remindValue 1 and sets showToast to 1, which stops
    /// googleConnect from prompting. RATED and DECLINED stop it at once.
    /// </summary>
    void OnRatePopUpClose(AndroidDialogResult result)
    {
        switch (result)
        {
            case AndroidDialogResult.RATED:
                PlayerPrefs.SetInt("showToast", 1);
                break;
            case AndroidDialogResult.REMIND:
                PlayerPrefs.SetInt("showToast", 0);
                if (PlayerPrefs.GetInt("remindValue") == 1)
                {
                    PlayerPrefs.SetInt("showToast", 1);
                }
                PlayerPrefs.SetInt("remindValue", 1);
                break;
            case AndroidDialogResult.DECLINED:
                PlayerPrefs.SetInt("showToast", 1);
                break;

        }
    }




    /// <summary>
    /// The 50 bonus is added to initMoney only while the "facebook" flag is 0, so 300 becomes 350
    /// on the first press only, but the page opens on every press.
    /// </summary>
    public void facebook()
    {
        if (PlayerPrefs.GetInt("facebook")==0)
        {
            PlayerPrefs.SetInt("initMoney", PlayerPrefs.GetInt("initMoney") + 50);
            PlayerPrefs.SetInt("facebook", 1);
                      
        }
        Application.OpenURL("https://www.facebook.com/welnetra/?fref=ts");

    }


   


    /// <summary>
    /// Same one-time 50 bonus as facebook, tracked by the "google" flag.
    /// </summary>
    public void google()
    {
        if (PlayerPrefs.GetInt("google")==0)
        {
            PlayerPrefs.SetInt("initMoney", PlayerPrefs.GetInt("initMoney") + 50);
            PlayerPrefs.SetInt("google", 1);
                       
        }
        Application.OpenURL("https://plus.google.com/u/0/communities/000000000000000000000");
        // The delay lets the page open before the share intent starts; Invoke looks up googlePlus
        // by name.
        Invoke("googlePlus", 1.5f);
    }

    public void googlePlus()
    {
        
        // Shares ImageToShare with the text, aimed at the package named in the last argument.
        AndroidSocialGate.StartShareIntent("Hello Share Intent", "Check this super game  https://play.google.com/store/apps/details?id=com.welnetra.td", ImageToShare, "com.google.android.apps.plus");
    }

    /// <summary>
    /// Same one-time 50 bonus, tracked by the "youtube" flag.
    /// </summary>
    public void youtube()
    {
        if (PlayerPrefs.GetInt("youtube")==0)
        {
            PlayerPrefs.SetInt("initMoney", PlayerPrefs.GetInt("initMoney") + 50);
            PlayerPrefs.SetInt("youtube", 1);
            
        }
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
    }

    /// <summary>
    /// Each quality handler stores a "quality" value equal to the level it sets, so Awake can
    /// restore it. low sets glow to 0, and the other three set 0.4.
    /// </summary>
    public void low()
    {
        QualitySettings.SetQualityLevel(1);
        PlayerPrefs.SetInt("quality", 1);
        PlayerPrefs.SetFloat("glow", 0f);

    }

    public void normal()
    {
        QualitySettings.SetQualityLevel(2);
        PlayerPrefs.SetInt("quality", 2);
        PlayerPrefs.SetFloat("glow", 0.4f);
    }

    public void high()
    {
        QualitySettings.SetQualityLevel(3);
        PlayerPrefs.SetInt("quality", 3);
        PlayerPrefs.SetFloat("glow", 0.4f);
    }

    public void ultra()
    {
        QualitySettings.SetQualityLevel(4);
        PlayerPrefs.SetInt("quality", 4);
        PlayerPrefs.SetFloat("glow", 0.4f);
    }

    






    /// <summary>
    /// hra1–hra4 each open one product page, and Amazon picks between two links; the two if checks
    /// exclude each other, so exactly one opens.
    /// </summary>
    public void hra1()
    {
        if (!Amazon)
        {
            Application.OpenURL("market://details?id=com.BravoVio.survivalcraft");
        }
        if (Amazon)
        {
            Application.OpenURL("http://www.amazon.com/gp/product/B0127JML26");
        }
    }

    public void hra2()
    {
        if (!Amazon)
        {
            Application.OpenURL("market://details?id=com.BravoVio.CraftBuilder");
        }
        if (Amazon)
        {
            Application.OpenURL("http://www.amazon.com/gp/product/B014GGPJHC");
        }
    }

	public void hra3()
	{
		if (!Amazon)
		{
			Application.OpenURL("market://details?id=com.BravoVio.RGHero");
		}
		if (Amazon)
		{
			Application.OpenURL("http://www.amazon.com/gp/product/B01BKWO75A");
		}
	}

    public void hra4()
    {
        if (!Amazon)
        {
            Application.OpenURL("market://details?id=com.BravoVio.FPSpyro");
        }
        if (Amazon)
        {
            Application.OpenURL("http://www.amazon.com/gp/product/B013MGHTTS");
        }
    }






}
