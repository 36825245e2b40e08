/*
 * Runs one level's round flow and its IMGUI overlays. Each frame it recounts objects tagged
 * "Enemy", and OnGUI turns that count, the shared timer and the attack flags into a fail, clear or
 * pause state. Blood damage passes through two Invoke delays: a blood overlay first, then a fail.
 * Entering any of these states disables the player controller, input, gun and timer and mutes
 * audio. A once-per-state interstitial ad is gated by adBool, and the overlay buttons reload the
 * scene, go to scene 0, or move to the next scene.
 */
using UnityEngine;
public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Full-screen and dialog textures drawn by the pause, fail, clear and blood overlays in OnGUI.
    /// </summary>
    public Texture pauseDialogue, failDialogue, ClearDialogue, bloodTexture, top_bar, botombar;
    /// <summary>
    /// Set to true only by Delay; it is static, so it keeps its value across scene loads until
    /// Start resets it.
    /// </summary>
    public static bool clear;
    public  static bool isRedarShowing;
    public bool Pause_button = true;
    public bool isPause, fail;
    public static bool isHideCrossOver = false;
    public GUISkin guiSkin;
    public FPSController fcontroller;
    public FPSInputController fpinputcontroller;
    public GunHanddle gunhandle;
	/// <summary>
	/// Number of live "Enemy"-tagged objects, refreshed every frame; zero with time left leads to a
	/// clear.
	/// </summary>
	public static int enemycount;
    public GameObject[] enemy;
    public timerClass timer;
    public ScoreManager score;
    public AudioClip play;
	public bool attack_fail, bloodshow;
    public AudioClip sound;

    void Start()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
     
      // Statics survive Application.LoadLevel, so the restart and next-level buttons rely on this
      // reset of every shared flag.
      enemycount=0;
        Time.timeScale = 1;
        Animal_attack.isDrawBloodTexture = false;
        Attack_AI.isDrawBloodTexture = false;
        Time.timeScale = 1;
        clear = false;
        isHideCrossOver = false;
      isRedarShowing = false;
        AudioListener.volume = 1;
       // Initial count, so OnGUI has a value before the first Update runs.
       enemy = GameObject.FindGameObjectsWithTag("Enemy");
enemycount = enemy.Length;
    }
    bool isShowingAdd = true;
    bool adBool = true;
    void Update()
    {
        // Recounted every frame, so destroyed or untagged enemies drop out of enemycount at once.
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        enemycount = enemy.Length;
       
        
    }
	void blood()
    {
        bloodshow = true;
    }
	void Health()
	{
		attack_fail = true;
	}

    void OnGUI()
    {
		// While either attacker's flag is set, blood is scheduled 0.5 s later, so the overlay
		// appears after a short lag.
		if(Animal_attack.isDrawBloodTexture || Attack_AI.isDrawBloodTexture)
        {
                Invoke("blood", 0.5f);
            
        }
		if(bloodshow)
		{
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
			// One second after the blood overlay is drawn, Health sets attack_fail, which the fail
			// check below turns into a fail.
			Invoke("Health",1f);
			
			}
		// && binds tighter than ||, so this reads (enemies left and timer at or below 0) or
		// attack_fail or sher_aya.nas_oye; for example, 2 enemies with myTimer 0 fails.
		if (enemycount > 0&&timerClass.myTimer<=0 ||attack_fail||sher_aya.nas_oye)
        {
            
            fail = true;



        }
        if (fail)
        {
                              // A time scale of 0 stops time-scaled Update logic and Invoke
                              // timers, while OnGUI keeps drawing the dialog.
                              Time.timeScale = 0;
            Pause_button = false;
            AudioListener.volume = 0;
            fcontroller.enabled = false;
            fpinputcontroller.enabled = false;
            gunhandle.enabled = false;
            isRedarShowing = true;
            timer.enabled = false;
            isHideCrossOver = true;
            // adBool lets the interstitial be fetched and shown once per overlay instead of on
            // every OnGUI call.
            if (adBool)
            {
                HZInterstitialAd.fetch("default");
                HZInterstitialAd.show("default");
                
                adBool = false;
            }
            // Rects are fractions of the screen; at 1920x1080 the top bar is 1920x108 at the
            // origin, and the fail dialog below is 1152x702 at (384, 216).
            GUI.DrawTexture(new Rect((Screen.width * 0), Screen.height * 0, Screen.width,Screen.height*0.1f), top_bar);
            GUI.DrawTexture(new Rect((Screen.width * 0), Screen.height * 0.925f, Screen.width, Screen.height*0.08f), botombar);
            GUI.DrawTexture(new Rect((Screen.width * 0.2f), Screen.height* 0.2f, Screen.width*0.6f, Screen.height*0.65f), failDialogue);
            if (isShowingAdd)
            {
                isShowingAdd = false;
            }
            // Custom style 2 is the restart button; reloading the current index runs Start again.
            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.39f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[2]))
            {
              
                Application.LoadLevel(Application.loadedLevel);
            }

         
            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.56f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[3]))
            {
             
                Application.LoadLevel(0);
            }

        }
        // The clear needs enemies gone while time remains; with 0 enemies and myTimer 5, Delay
        // sets clear 2 seconds later.
        if (enemycount == 0 &&timerClass.myTimer>0)
        {
            Invoke("Delay", 2);
        }
        // Unlike fail and pause, this branch does not set Time.timeScale to 0, so scheduled
        // invokes still run.
        if (clear)
        {
            Pause_button = false;
            AudioListener.volume = 0;
            fcontroller.enabled = false;
            fpinputcontroller.enabled = false;
            gunhandle.enabled = false;
            timer.enabled = false;
            isHideCrossOver = true;
            // Scenes 1 to 5 each store a completion flag under their own Mission key; other scene
            // indices store nothing.
            if (Application.loadedLevel==1)
            {
                PlayerPrefs.SetInt("Mission1", 1);
            }
            if (Application.loadedLevel == 2)
            {
                PlayerPrefs.SetInt("Mission2", 1);
            }
            if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("Mission3", 1);
            }
            if (Application.loadedLevel == 4)
            {
                PlayerPrefs.SetInt("Mission4", 1);
            }
            if (Application.loadedLevel == 5)
            {
                PlayerPrefs.SetInt("Mission5", 1);
            }
            // Zeroing the timer stops the clear check above from scheduling Delay again.
            timerClass.myTimer = 0;
           
            GUI.DrawTexture(new Rect((Screen.width * 0.2f), Screen.height* 0.2f, Screen.width*0.6f, Screen.height*0.75f), ClearDialogue);
            
                if (adBool)
                {
                    HZInterstitialAd.fetch("default");
                    HZInterstitialAd.show("default");
                    adBool = false;
                }
          
            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[2]))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

           
            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[3]))
            {
                Application.LoadLevel(0);
            }

            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[5]))
            {
              
                // Style 5 loads the next build index, for example scene 3 loads scene 4.
                Application.LoadLevel(Application.loadedLevel + 1);
            }
          

        }

        // Only shown during normal play; fail, clear and pause all set Pause_button to false,
        // which hides it.
        if (Pause_button)
        {
          
            // The Escape key pauses as well, but only while the button is visible.
            if (GUI.Button(new Rect((Screen.width * 0.01f), Screen.height * 0.1f, Screen.width * 0.07f, Screen.height * 0.1f), "",guiSkin.customStyles[4]) || Input.GetKeyDown(KeyCode.Escape))
            {
                Pause_button = false;
                isPause = true;
                AudioListener.volume = 0;

                fcontroller.enabled = false;
                fpinputcontroller.enabled = false;
                gunhandle.enabled = false;
                isRedarShowing = true;
                timer.enabled = false;
            }
        }
        if (isPause)
        {
            // Set on every pass while paused; the Resume button below restores it to 1.
            Time.timeScale = 0;
       
            GUI.DrawTexture(new Rect((Screen.width * 0), Screen.height * 0, Screen.width, Screen.height*0.08f), top_bar);
            GUI.DrawTexture(new Rect((Screen.width * 0), Screen.height * 0.905f, Screen.width,Screen.height*0.9f), botombar);
            GUI.DrawTexture(new Rect((Screen.width * 0.2f), Screen.height* 0.2f, Screen.width*0.6f, Screen.height*0.75f), pauseDialogue);
                // adBool is still false if an earlier overlay already showed an ad; Resume sets it
                // back to true, so each later pause shows an ad again.
                if (adBool)
                {
                    HZInterstitialAd.fetch("default");
                    HZInterstitialAd.show("default");
                    adBool = false;
                }
            // Style 1 is Resume; it re-enables exactly the components and flags that pausing
            // switched off.
            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[1]))
            {
                 adBool = true;
                 Time.timeScale = 1;
                 isPause = false;
                 Pause_button = true;
                 AudioListener.volume = 1;
                 fcontroller.enabled = true;
                fpinputcontroller.enabled = true;
                gunhandle.enabled = true;
                isRedarShowing = false;
                timer.enabled = true;

            }

        

            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[2]))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            if (GUI.Button(new Rect((Screen.width * 0.4f), Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), "" ,guiSkin.customStyles[3]))
            {
                Application.LoadLevel(0);
            }
            
            // The mission goal text shown during the pause depends on the scene index; scenes
            // outside 1 to 5 show no label.
            if (Application.loadedLevel==1)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION KILL 2 DEER",guiSkin.customStyles[6]);
            }
            else if (Application.loadedLevel == 2)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION KILL 4 DEER ",guiSkin.customStyles[6]);
            }
            else if (Application.loadedLevel == 3)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION KILL 6 DEER",guiSkin.customStyles[6]);
            }
            else if (Application.loadedLevel == 4)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION KILL 8 DEER", guiSkin.customStyles[6]);
            }
            else if (Application.loadedLevel == 5)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION KILL 10 DEER", guiSkin.customStyles[6]);
            }
          
            
        }
    }

    /// <summary>
    /// Called through Invoke("Delay", 2) from OnGUI once the clear condition holds.
    /// </summary>
    void Delay()
    {
        clear = true;
    }

    /// <summary>
    /// Starts the large Android activity indicator, then yields a zero-second wait before ending.
    /// </summary>
    System.Collections.IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
       
            yield return new WaitForSeconds(0);
        
    }
}
