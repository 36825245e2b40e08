/*
 * Runs a mission's end-of-level and pause flow. Each frame it counts objects tagged Enemy, and in
 * OnGUI it uses that count, the shared timerClass.myTimer and the attack flags to decide whether
 * the player has failed, cleared or paused. Failing, clearing and pausing each disable the player
 * controller, input, gun and timer, mute audio and draw a full-screen dialogue. That dialogue's
 * buttons reload the scene, load scene 0 or load the next scene. Damage reaches this class through
 * the static isDrawBloodTexture flags of Animal_attack and Attack_AI, which start a timed chain of
 * Invoke calls ending in failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SAVEDEER : MonoBehaviour
{
    public Texture pauseDialogue;
    public Texture failDialogue;
    public Texture ClearDialogue;
    public Texture bloodTexture;
    public Texture top_bar;
    public Texture botombar;
    /// <summary>
    /// Set only by Delay once no enemies remain with time left; being static, it outlives a scene
    /// reload, so Start has to clear it.
    /// </summary>
    public static bool clear; 
    public static bool isRedarShowing;
    public bool isPause;
    /// <summary>
    /// Once true it stays true for the scene; every OnGUI pass reapplies the fail state and redraws
    /// its dialogue.
    /// </summary>
    public bool fail;
    public bool Pause_button = true;
    public GUISkin guiSkin;
    public FPSController fcontroller;
    public FPSInputController fpinputcontroller;
    public GunHanddle gunhandle;
    bool isShowingAdd = true;
    public static bool isHideCrossOver = false;
    /// <summary>
    /// Number of objects tagged Enemy, refreshed every Update; 0 together with a timer above 0 is
    /// what leads to a clear.
    /// </summary>
    public static int enemycount ;
    public GameObject[] enemy;
    public timerClass timer;
    public ScoreManager score;
    /// <summary>
    /// Set by Health one second after the blood overlay first draws; it forces failure even when
    /// enemies and time remain.
    /// </summary>
    public bool attack_fail;
    public bool bloodshow;
    public AudioClip sound;

    void Start()
    {
        // Resets the statics, time scale and volume, because a retry reloads the scene after the
        // fail or pause paths set Time.timeScale to 0 and muted AudioListener.volume.
        enemycount = 0;
        Time.timeScale = 1;
        Animal_attack.isDrawBloodTexture = false;
        Attack_AI.isDrawBloodTexture = false;
        Time.timeScale = 1;
        clear = false;
        isHideCrossOver = false;
        isRedarShowing = false;
        AudioListener.volume = 1;
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        enemycount = enemy.Length;


    }


    void Update()
    {
        // Recounted each frame, so enemies destroyed or untagged during play lower the count that
        // OnGUI tests.
        enemy = GameObject.FindGameObjectsWithTag("Enemy");
        enemycount = enemy.Length;
    }

    /// <summary>
    /// Called through Invoke half a second after OnGUI sees an attack flag; it only sets a flag, so
    /// repeated scheduled calls have the same effect as one.
    /// </summary>
    void blood()
    {
        bloodshow = true;
    }

    /// <summary>
    /// Invoked one second after the blood overlay is drawn, so a hit leads to failure after about
    /// 1.5 seconds of scaled time.
    /// </summary>
    void Health()
    {
        attack_fail = true;
    }

    /// <summary>
    /// Block order matters: damage and timeout set fail first, then clear, then pause, and later
    /// blocks draw after earlier ones in the same pass. Invoke counts scaled time, so once a path
    /// sets Time.timeScale to 0, pending calls wait.
    /// </summary>
    void OnGUI()
    {
        if (Animal_attack.isDrawBloodTexture || Attack_AI.isDrawBloodTexture)
        {
            Invoke("blood", 0.5f);
        }
        if (bloodshow)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloodTexture);
            Invoke("Health", 1f);
        }
        // && binds tighter than ||, so this fails when enemies remain and the timer has run out,
        // or when attack_fail is set. Example: enemycount 2 with myTimer 0 fails; enemycount 0
        // with myTimer 0 does not.
        if (enemycount > 0 && timerClass.myTimer <= 0 || attack_fail)
        {
            fail = true;

        }


        if (fail)
        {
            #region to fail player 
            // Freezes scaled time, so physics, animation and pending Invoke calls stop while the
            // fail dialogue shows; Pause_button false hides the pause button drawn further down.
            Time.timeScale = 0;
            Pause_button = false;
            AudioListener.volume = 0f;
            fcontroller.enabled = false;
            fpinputcontroller.enabled = false;
            gunhandle.enabled = false;
            isRedarShowing = true;
            timer.enabled = false;
            isHideCrossOver = true;
            //failDialogue Box
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height * 0.1f), top_bar);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.925f, Screen.width, Screen.height * 0.08f), botombar);
            // The dialogue starts at 20% of width and spans 60%, so it is centred: 0.2 + 0.6 / 2 =
            // 0.5.
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.65f), failDialogue);

            if (isShowingAdd)
            {
                isShowingAdd = false;
            }
            //Retry Mission Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.39f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
            {
                // Reloads the current scene by build index; Start then restores time scale, volume
                // and the static flags.
                Application.LoadLevel(Application.loadedLevel);
            }

            //Mission Select Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.56f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
            {
                // Loads build index 0.
                Application.LoadLevel(0);
            }

            #endregion
        }

        // Schedules Delay two seconds ahead; this test repeats on every pass until clear is set,
        // after which the clear block zeroes myTimer so the test stops matching.
        if(enemycount == 0 && timerClass.myTimer > 0)
        {
            Invoke("Delay", 2f);
        }


        if (SAVEDEER.clear)
        {
            #region clear
            // Unlike the fail path, this block leaves Time.timeScale unchanged.
            Pause_button = false;
            AudioListener.volume = 0f;
            fcontroller.enabled = false;
            fpinputcontroller.enabled = false;
            gunhandle.enabled = false;
            timer.enabled = false;
            isHideCrossOver = true;
            // Levels 5 to 7 each store a completion key and show retry, mission-select and next
            // buttons stacked at 38%, 53% and 68% of height; level 8 shows only retry and
            // mission-select, moved down to 53% and 68%.
            if (Application.loadedLevel == 5)
            {
                // Written on every pass while the dialogue is up; setting the same key to 1 again
                // changes nothing.
                PlayerPrefs.SetInt("Mission5",1);
                
                //Retry Mission Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
            {
                Application.LoadLevel(Application.loadedLevel);
            }

            //Mission Select Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
            {
                Application.LoadLevel(0);
            }

            //Next Mission Select Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[5]))
            {
               // Loads the next build index, for example scene 5 leads to scene 6.
               Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
            if (Application.loadedLevel == 6)
            {
                PlayerPrefs.SetInt("Mission6",1);

                //Retry Mission Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }

                //Mission Select Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
                {
                    Application.LoadLevel(0);
                }

                //Next Mission Select Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[5]))
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
            if(Application.loadedLevel == 7)
            {
                PlayerPrefs.SetInt("Mission7",1);

                //Retry Mission Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }

                //Mission Select Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
                {
                    Application.LoadLevel(0);
                }

                //Next Mission Select Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[5]))
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }
            if(Application.loadedLevel == 8)
            {
                PlayerPrefs.SetInt("Mission8",1);

                //Retry Mission Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height *0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
                {
                    Application.LoadLevel(Application.loadedLevel);
                }

                //Mission Select Button
                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
                {
                    Application.LoadLevel(0);
                }

            }
            // Zeroing the timer stops the enemycount == 0 && myTimer > 0 test from scheduling
            // Delay again; with no enemies left, the fail test stays false unless attack_fail is
            // set.
            timerClass.myTimer = 0;
            //clearDialogue Box
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.75f), ClearDialogue);
            if (isShowingAdd)
            {
                isShowingAdd = false;
            }
            #endregion
        }


        //in game pause button
        if (Pause_button)
        {
            // The Escape key opens the same pause as the button, but only while Pause_button is
            // true, so pressing it again while paused does nothing here.
            if(GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.1f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[4]) || Input.GetKeyDown(KeyCode.Escape))
            {
                Pause_button = false;
                isPause = true;
                AudioListener.volume = 0f;
                fcontroller.enabled = false;
                fpinputcontroller.enabled = false;
                gunhandle.enabled = false;
                isRedarShowing = true;
                timer.enabled = false;
            }
        }

        //pause dialogue of level
        if (isPause)
        {
            // Time is frozen inside the isPause block rather than at the button, so it is
            // reapplied every pass until Continue sets it back to 1.
            Time.timeScale = 0;
            //pauseDialogue box
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height * 0.08f), top_bar);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.905f, Screen.width, Screen.height * 0.9f), botombar);
            GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f,Screen.width * 0.6f, Screen.height * 0.75f), pauseDialogue);

            if (isShowingAdd)
            {
                isShowingAdd = false;
            }


            

            //continue Mission Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.38f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty, guiSkin.customStyles[1]))
            {
                // Continue restores every field the pause button changed and sets Pause_button
                // again so the pause button reappears.
                Time.timeScale = 1;
                isPause = false;
                Pause_button = true;
                AudioListener.volume = 1f;
                fcontroller.enabled = true;
                fpinputcontroller.enabled = true;
                gunhandle.enabled = true;
                isRedarShowing = false;
                timer.enabled = true;
            } //end of continue button


            //Retry Mission Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[2]))
            {
               audio.PlayOneShot(sound);
                Application.LoadLevel(Application.loadedLevel);
            }

            //Mission Select Button
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.68f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles[3]))
            {
                Application.LoadLevel(0);
            }
            else if(Application.loadedLevel == 6)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION SAVE DEER FROM LIONS", guiSkin.customStyles[6]);
            }else if(Application.loadedLevel == 7)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION SAVE DEER FROM WOLF", guiSkin.customStyles[6]);
            }else if(Application.loadedLevel == 8)
            {
                GUI.Label(new Rect(Screen.width * 0.37f, Screen.height * 0.8f, Screen.width * 0.15f, Screen.height * 0.8f), "MISSION SAVE DEER FROM BOAR", guiSkin.customStyles[6]);
            }
        } // end of ispause if
        
    }

    /// <summary>
    /// Target of the two-second Invoke from OnGUI; like every Invoke here, it runs only while time
    /// scale is above 0.
    /// </summary>
    void Delay()
    {
        clear = true;

    }
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }


}
