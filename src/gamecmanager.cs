/*
 * Runs one level session, keyed by the "level" player preference. Start shows that level's object
 * and music source. The "ok" button then sets the countdown and kill target, and Update counts
 * down and fails the level at zero. Enemies call TakeDamage, and ChkTarget records each kill,
 * alerts every Enemy-tagged object and completes the level at its kill count. Each ending hides
 * the HUD, waits two seconds, opens a panel from Menues and freezes time, and BtnAction handles
 * that panel's buttons by name. In scene 0, Start returns at once and Update only handles the
 * Escape key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gamecmanager : MonoBehaviour {


	public float minutes;
	public float seconds;
	
	/// <summary>
	/// Kills so far; ChkTarget adds one per call and compares the total with a fixed count for each
	/// level.
	/// </summary>
	public int kill_count;
	public int Score_Counter;
	public int score_Points = 10;
	public Text Score_text;
	public Text totalkill;
	/// <summary>
	/// Kills needed, set by Assign_LevelValues and shown after kill_count in totalkill as
	/// "kills/target", for example "1/3".
	/// </summary>
	public int targettoKill;
	public GameObject HUD;

    /// <summary>
    /// Seconds left in the countdown; Assign_LevelValues sets it and Update lowers it while
    /// Start_Timer is true.
    /// </summary>
    public float timeleft;         
    public Text timer;
    public GameObject player;
    /// <summary>
    /// Awake copies this into currentHealth, and each hit in TakeDamage lowers currentHealth.
    /// </summary>
    public float startingHealth = 100f;                           
    public float currentHealth;                                   
    public Slider healthSlider;                                   
    public Image damageImage;                                     
    public float flashSpeed = 5f;                               
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);      
    public GameObject playerblood;

    /// <summary>
    /// One object per level; Start turns on index level-1 and turns off the rest, so level 3 leaves
    /// only levels[2] on.
    /// </summary>
    public GameObject[] levels;
    public GameObject[] PlayerPos;
    /// <summary>
    /// The meaning of each index depends on the scene. In scene 0, Escape and "play" swap [0] and
    /// [1]. In a level, Pause opens [0], a fail opens [1], a completed level opens [2], and the two
    /// game-complete dialogs open [3] and [4].
    /// </summary>
    public GameObject[] Menues;
    public AudioClip clickSound;
    /// <summary>
    /// Level_Asset and Obj_Panel are both indexed by level-1 in the "ok" case of BtnAction, so each
    /// needs an entry for every level that can be played.
    /// </summary>
    public GameObject[] Level_Asset;
    public GameObject[] Obj_Panel;
      
    public bool GameOver;
      
    /// <summary>
    /// Set by TakeDamage and cleared by the next Update, so it stays true for at most one frame.
    /// </summary>
    public bool damaged;                                         
    private bool isDead;               
   
	public GameObject As_ActionCam;
    /// <summary>
    /// Set when a level ends; once either flag is true, TakeDamage ignores further hits.
    /// </summary>
    public bool levelComplete_flag = false;
    public bool levelFail_flag = false;

    /// <summary>
    /// Stays false until Assign_LevelValues runs, so the countdown does not move before the player
    /// presses "ok".
    /// </summary>
    public bool Start_Timer = false;
    /// <summary>
    /// Health is filled in Awake so that it is ready before any Start runs or any hit arrives.
    /// </summary>
    void Awake()
    {
        currentHealth = startingHealth;
    }
	void  Start ()
    {
        if (Application.loadedLevel == 0){
			return;
		}
        // Levels 1, 2, 6 and 8 keep Audio Source1, levels 3 to 5 keep Audio Source2, and level 7
        // turns both off. GameObject.Find only returns active objects, so both sources must be
        // active when the scene loads.
        if (PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 6 || PlayerPrefs.GetInt("level") == 8)
        {
            GameObject.Find("Audio Source2").SetActive(false);
            Audio_Source = GameObject.Find("Audio Source1");
        }
        if (PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") == 5)
        {
            GameObject.Find("Audio Source1").SetActive(false);
            Audio_Source = GameObject.Find("Audio Source2");
        }
        if (PlayerPrefs.GetInt("level") == 7)
        {
            GameObject.Find("Audio Source2").SetActive(false);
            GameObject.Find("Audio Source1").SetActive(false);
        }
        // Until "ok" is pressed, the action camera is on and the HUD is off.
        As_ActionCam.SetActive (true);
		    HUD.SetActive (false);
        GameOver = false;
        for (int i = 0; i < levels.Length; i++)
        {

            // Example: a level preference of 5 matches i == 4, so only levels[4] stays active.
            if (i == (PlayerPrefs.GetInt("level")-1))
            {
                levels[i].SetActive(true);
            }

            else
            {
                levels[i].SetActive(false);
            }
        }
        // The chosen music stays off until BtnAction("ok") turns it back on.
        Audio_Source.SetActive(false);
	}
    /// <summary>
    /// Chosen in Start from the level. The ok, Resume and Replay buttons turn it on, and the pause
    /// and end dialogs turn it off.
    /// </summary>
    public GameObject Audio_Source;
    public AudioClip levelclick;
	void  Update ()
	{

        if (Application.loadedLevel == 0)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // If the LevelSlection object is active, Escape shows Menues[0] and hides
                // Menues[1]; otherwise Escape quits the application.
                if (GameObject.Find("LevelSlection"))
                {

                    LoadMenu(0);UnLoadMenu(1);
                }
                else
                {
                    Application.Quit();
                }
            }
            
            return;
        }


        // Because damaged lasts one frame, the flash colour is set only on a hit frame and then
        // fades. With flashSpeed 5 at 0.02 s per frame, the colour moves 10% of the remaining way
        // to clear each frame.
        if (damaged)
        {
            // ... set the colour of the damageImage to the flash colour.
            damageImage.color = flashColour;
        }
        // Otherwise...
        else
        {
            // ... transition the colour back to clear.
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        // Reset the damaged flag.
        damaged = false;

        if (Start_Timer)
        {
            Debug.Log("timer start now");
            timeleft -= Time.deltaTime;
            // Example: timeleft 75.4 gives minutes 1 and seconds floor(15.4) = 15, and the "00"
            // formats pad each value to two digits, giving "01:15".
            float minutes = Mathf.Floor(timeleft / 60);
            float seconds = Mathf.Floor(timeleft - minutes * 60);
            timer.text = string.Format("{00:00}:{01:00}", minutes, seconds);
            // At zero the level fails in both branches, and GameOver limits this to one fail
            // dialog while Update keeps running. If the kill count differs from the target, the
            // timer text is also set to 00:00 and the kill text to "00".
            if (timeleft <= 0)
            {
                if (targettoKill != kill_count)
                {
                    if (!GameOver)
                    {
                        GameOver = true;
                        minutes = 0;
                        seconds = 0;
                        timer.text = string.Format("{00:00}:{01:00}", minutes, seconds);
                        totalkill.text = "00";

                        LevelFail_Dialouge();
                        levelFail_flag = true;
                        Debug.Log("Game Over");
                        PlayerPrefs.SetInt("GameOverAd",1);
                    }
                }
                else if (timeleft <= 0 && !GameOver)
                {
                    GameOver = true;
                    LevelFail_Dialouge();
                    levelFail_flag = true;
                    PlayerPrefs.SetInt("GameOverAd", 1);
                    Debug.Log("time less then zero");
                }
            }
        }
        
	}
	
	/// <summary>
	/// Enemies call this with their attackDamage. It lowers health, updates the slider and flags
	/// the flash, and at zero or below it opens the fail dialog once. Example: with 100 health and
	/// 10 damage per hit, the tenth hit opens the dialog.
	/// </summary>
	public void  TakeDamage (float amount)
	{
        if (levelFail_flag == true || levelComplete_flag == true)
        {
            return;
        }
        Debug.Log("health decreasing");

        
        damaged = true;
        currentHealth -= amount;
        healthSlider.value = currentHealth;
        Debug.Log(amount);
        Debug.Log("Current hp"+ currentHealth);
        // isDead makes the fail dialogue start once even though enemies keep hitting
        // below zero.
        if (currentHealth <= 0f && !isDead)
        {
            LevelFail_Dialouge();
            isDead = true;
            PlayerPrefs.SetInt("GameOverAd", 1);

        }
			
	}

    /// <summary>
    /// SetActiveRecursively switches the panel and all of its children together.
    /// </summary>
    void LoadMenu(int index)
    {
        Menues[index].SetActiveRecursively(true);
    }
    void UnLoadMenu(int index)
    {
        Menues[index].SetActiveRecursively(false);
    }
	/// <summary>
	/// Called once per kill. It adds score_Points (10 by default) to the score, refreshes the score
	/// and "kills/target" texts, then alerts the enemies and checks for completion.
	/// </summary>
	public void ChkTarget()
	{
        Debug.Log("this is counting");
        kill_count++;
        Score_Counter = Score_Counter + score_Points;
        Score_text.text = Score_Counter.ToString();
        totalkill.text= kill_count.ToString() + "/" + targettoKill.ToString();

        // Every Enemy-tagged object receives Shoot_Player, so the first kill already switches the
        // enemy scripts into attack mode.
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (go.tag == "Enemy")
            {
                go.SendMessage("Shoot_Player");
            }  
        }

            // The kill counts here repeat the targets set in Assign_LevelValues and must be kept
            // in step with them.
            if (PlayerPrefs.GetInt("level") == 1)
            {
                // The test is equality, so the dialog opens on the call that reaches the level's
                // count and not on any later kill.
                if (kill_count == 2)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }
            else if (PlayerPrefs.GetInt("level") == 2)
            {
                if (kill_count == 3)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 3)
            {
                if (kill_count == 3)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 4)
            {
                if (kill_count == 3)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 5)
            {
                if (kill_count == 3)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 6)
            {
                if (kill_count == 4)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 7)
            {
                if (kill_count == 6)
                {
                    levelComplete_flag = true;

                    LevelComp_Dialouge();
                }
            }

            else if (PlayerPrefs.GetInt("level") == 8)
            {
                if (kill_count == 5)
                {
                    levelComplete_flag = true;

                    // Level 8 opens Menues[4] through ALLGameComp_Dialouge instead of the usual
                    // completion dialog, so LevelUnlock is not called for it.
                    ALLGameComp_Dialouge();
                }
            }
	}


    /// <summary>
    /// Handles every UI button by its name string. The "ok" case starts the current level. The
    /// other cases apply only when their panel is found active, because GameObject.Find skips
    /// inactive objects.
    /// </summary>
    public void BtnAction(string name)
    {
        // The click plays through the legacy audio component, so this object needs an AudioSource.
        audio.PlayOneShot(levelclick);

        if(name == "ok")
        {
            // Example: at level 4 this shows Level_Asset[3], hides Obj_Panel[3], and sets a
            // 90-second countdown with 3 kills needed.
            Audio_Source.SetActive(true);
            if (PlayerPrefs.GetInt("level") == 1)
            {
                Level_Asset[0].SetActive(true);
                Obj_Panel[0].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged0");
            }
            else if (PlayerPrefs.GetInt("level") == 2)
            {
                Level_Asset[1].SetActive(true);
                Obj_Panel[1].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            else if (PlayerPrefs.GetInt("level") == 3)
            {
                Level_Asset[2].SetActive(true);
                Obj_Panel[2].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            else if (PlayerPrefs.GetInt("level") == 4)
            {
                Level_Asset[3].SetActive(true);
                Obj_Panel[3].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            else if (PlayerPrefs.GetInt("level") == 5)
            {
                Level_Asset[4].SetActive(true);
                Obj_Panel[4].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }

            else if (PlayerPrefs.GetInt("level") == 6)
            {
                Level_Asset[5].SetActive(true);
                Obj_Panel[5].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            else if (PlayerPrefs.GetInt("level") == 7)
            {
                Level_Asset[6].SetActive(true);
                Obj_Panel[6].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            else if (PlayerPrefs.GetInt("level") == 8)
            {
                Level_Asset[7].SetActive(true);
                Obj_Panel[7].SetActive(false);
                Assign_LevelValues();
                HUD.SetActive(true);
                Debug.Log("loged1");
            }
            
        }

        if (GameObject.Find("MainMenu"))
        {
            switch (name)
            {
                case "play":
                    // In the first scene, "play" swaps Menues[0] for Menues[1] and makes sure game
                    // time runs; "More" and "Rate" open store pages in the browser.
                    LoadMenu(1);
                    UnLoadMenu(0);
                    Time.timeScale = 1;
                    break;

                case "More":
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.modern.sniper.train.attack");
                    break;

                case "Rate":
                    Application.OpenURL("https://play.google.com/store/apps/developer?id=ElnoRia");
                    break;

                default:
                    break;
            }
        }
        // Pause opens Menues[0], silences the music, hides the HUD and camera, and freezes game
        // time; Resume undoes each of these steps.
        if (name == "Pause")
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
            LoadMenu(0);
            Audio_Source.SetActive(false);
            HUD.SetActive(false);
            As_ActionCam.SetActive(false);
            Time.timeScale = 0;
        }

        if (GameObject.Find("PauseMenu"))
        {
            switch (name)
            {
                case "Replay":
                    As_ActionCam.SetActive(true);
                    Audio_Source.SetActive(true);
                    // Replay reloads through the scene named LoadingScene with the level
                    // preference unchanged, so the same level starts again. timeScale is reset
                    // because the panel froze it.
                    Application.LoadLevel("LoadingScene");
                    Time.timeScale = 1;
                    break;

                case "Main":
                    PlayerPrefs.SetInt("GameOverAd", 1);
                    // "Main" returns to scene 0.
                    Application.LoadLevel(0);
                    Time.timeScale = 1;
                    break;

                case "Resume":
                    As_ActionCam.SetActive(true);
                    Audio_Source.SetActive(true);
                    HUD.SetActive(true);
                    Time.timeScale = 1;
                    UnLoadMenu(0);
                    break;

                default:
                    break;
            }
        }

        if (GameObject.Find("GameOver"))
        {
            switch (name)
            {
                case "Replay":
                    As_ActionCam.SetActive(true);
                    Audio_Source.SetActive(true);
                    Application.LoadLevel("LoadingScene");
                    Time.timeScale = 1;
                    break;

                case "Main":
                    PlayerPrefs.SetInt("GameOverAd", 1);
                    Application.LoadLevel(0);
                    Time.timeScale = 1;
                    break;

                
                default:
                    break;
            }
        }

        if (GameObject.Find("LevelComplete"))
        {
            switch (name)
            {
                case "Next":


                    PlayerPrefs.SetInt("GameOverAd", 1);
                    Time.timeScale = 1;
                    // Example: at level 3 this stores 4 before reloading, so the loading scene
                    // brings up level 4.
                    PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                    Application.LoadLevel("LoadingScene");
                    break;

                case "Main":
                    PlayerPrefs.SetInt("GameOverAd", 1);
                    Application.LoadLevel(0);
                    Time.timeScale = 1;
                    break;

                case "Replay":
                    Audio_Source.SetActive(true);
                    As_ActionCam.SetActive(true);
                    Application.LoadLevel("LoadingScene");
                    Time.timeScale = 1;
                    break;

                default:
                    break;
            }
        }

       
    }

    /// <summary>
    /// Shows playerblood for one second; the second wait only delays the end of the coroutine.
    /// </summary>
    public void BloodEfctWait()
    {
        StartCoroutine(BloodEffect());
    }

    IEnumerator BloodEffect()
    {
        playerblood.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        playerblood.SetActive(false);
        yield return new WaitForSeconds(1.0f);


    }

    /// <summary>
    /// Marks the next level, not the current one: at level 3 it writes 1 under "_Level_Comp_4".
    /// </summary>
    void LevelUnlock()
    {
         int _tempLevel = PlayerPrefs.GetInt("level");
        _tempLevel++;
        PlayerPrefs.SetInt("_Level_Comp_" + _tempLevel, 1);
        Debug.Log(PlayerPrefs.GetInt("_Level_Comp_" + _tempLevel));
    }

    /// <summary>
    /// Each dialog method hides the HUD at once and opens its panel from a coroutine two seconds
    /// later.
    /// </summary>
    public void LevelComp_Dialouge()
    {
        LevelUnlock();
        HUD.SetActive(false);
        StartCoroutine(LevelComp_Timer());
    }

    public void LevelFail_Dialouge()
    {
         HUD.SetActive(false);
         StartCoroutine(LevelFail_Timer());
    }

    public void GameComp_Dialouge()
    {
        HUD.SetActive(false);
        StartCoroutine(GameComp_Timer());
    }

    public void ALLGameComp_Dialouge()
    {
        HUD.SetActive(false);
        StartCoroutine(ALLGameComp_Timer());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this delay has to finish before timeScale is set to 0
    /// below; if the game were already paused, the panel would not open until time resumed.
    /// </summary>
    IEnumerator LevelComp_Timer()
    {
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetInt("GameOverAd", 1);
        LoadMenu(2);
        Audio_Source.SetActive(false);
        As_ActionCam.SetActive(false);                                
        Time.timeScale = 0;
    }

    IEnumerator LevelFail_Timer()
    {
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetInt("GameOverAd", 1);
        LoadMenu(1);
        Audio_Source.SetActive(false);
        As_ActionCam.SetActive(false);                                
        Time.timeScale = 0;
    }

    IEnumerator GameComp_Timer()
    {
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetInt("GameOverAd", 1);
        LoadMenu(3);
        Audio_Source.SetActive(false);
        As_ActionCam.SetActive(false);                                
        Time.timeScale = 0;
    }

    IEnumerator ALLGameComp_Timer()
    {
        yield return new WaitForSeconds(2.0f);
        PlayerPrefs.SetInt("GameOverAd", 1);
        LoadMenu(4);
        Audio_Source.SetActive(false);
        As_ActionCam.SetActive(false);                                
        Time.timeScale = 0;
    }

    /// <summary>
    /// Starts the timer in any scene, but sets the countdown and target only in scene 1. Levels 1
    /// to 8 get 80, 110, 100, 90, 80, 70, 100 and 90 seconds, with 2, 3, 3, 3, 3, 4, 6 and 5 kills
    /// needed.
    /// </summary>
    public void Assign_LevelValues()
    {
        Start_Timer = true;
        if (Application.loadedLevel == 1)
        {

            if (PlayerPrefs.GetInt("level") == 1)
            {
                timeleft = 80;
                targettoKill = 2;
                // kill_count is normally 0 at this point, so level 1 shows "0/2".
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();

            }
            else if (PlayerPrefs.GetInt("level") == 2)
            {
                timeleft = 110;
                targettoKill = 3;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }

            else if (PlayerPrefs.GetInt("level") == 3)
            {
                timeleft = 100;
                targettoKill = 3;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }
            else if (PlayerPrefs.GetInt("level") == 4)
            {
                timeleft = 90;
                targettoKill = 3;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }
            else if (PlayerPrefs.GetInt("level") == 5)
            {
                timeleft = 80;
                targettoKill = 3;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }

            else if (PlayerPrefs.GetInt("level") == 6)
            {
                timeleft = 70;
                targettoKill = 4;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }
            else if (PlayerPrefs.GetInt("level") == 7)
            {
                timeleft = 100;
                targettoKill = 6;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }
            else if (PlayerPrefs.GetInt("level") == 8)
            {
                timeleft = 90;
                targettoKill = 5;
                totalkill.text = kill_count.ToString() + "/" + targettoKill.ToString();
            }
        }


    }

}
