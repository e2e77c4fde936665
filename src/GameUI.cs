/*
 * Draws the whole on-screen interface with Unity's immediate-mode GUI: the in-game HUD, the pause,
 * settings and instructions screens, and the game-over and mission-completed screens, chosen each
 * GUI pass by the Mode field. On game over it tracks a best score per planet. When an Idnet user
 * is logged in, the best is read from and posted to Idnet storage; otherwise it is kept in
 * PlayerPrefs. The asynchronous loads and saves report back through shared flags, and Update and
 * OnGUI turn those flags into scoresLoaded and scoresSaved. Awake resolves the page host, then
 * Start checks the domain list and finds the GameManager, PlayerController and WeaponController
 * that the HUD reads.
 */
using UnityEngine;
using System.Collections.Generic;

using Idnet;

using System;


public class GameUI : MonoBehaviour
{
    // Game Settings
    public GUISkin skin;
    /// <summary>
    /// Drawn centred at its native size, 150 px above the screen centre, on the game-over, pause,
    /// settings and instructions screens.
    /// </summary>
    public Texture2D Logo;
    /// <summary>
    /// Takes the place of Logo on the mission-completed screen, at the same position.
    /// </summary>
    public Texture2D misComplete;
    /// <summary>
    /// A quarter of this texture's width and height sizes the "Play More Games" button. When
    /// CanClick is false, the texture is drawn in that same rectangle instead.
    /// </summary>
    public Texture2D y8Logo;
    /// <summary>
    /// Selects the screen OnGUI draws: 0 is the HUD, 1 game over, 2 pause, 3 mission completed, 4
    /// settings and 5 instructions. Any other value only applies the skin and draws nothing.
    /// </summary>
    public int Mode;
    /// <summary>
    /// Background for every menu screen, drawn as a box 10 px larger than the screen on each side
    /// so no edge shows.
    /// </summary>
    public Texture2D tex1;

    /// <summary>
    /// Volume from 0 to 1. The settings screen copies it into AudioListener.volume on every pass,
    /// and the start value of 1 is full volume.
    /// </summary>
    public float hSliderValue = 1.0f;
    /// <summary>
    /// Starts true and only CheckDomains can clear it. It decides whether the logo at the bottom of
    /// each menu is a clickable button or a plain texture.
    /// </summary>
    private bool CanClick = true;

    /// <summary>
    /// All three references are set in Start and again by the HUD's retry. weapon is taken from the
    /// same object as play, so the two change together.
    /// </summary>
    private GameManager game;
    private PlayerController play;
    private WeaponController weapon;

    public string GameName = "terre_defense";

    //y8
    public string[] DomainsToIgnore = {
        "id.net",
        "dollmania.com",
        "y8.com",
        "pog.com",
        "gamepost.com",
        "unitygamehub.com"
    };

    /// <summary>
    /// An empty string selects the first planet's keys ("ScoreTerre", PlayerPrefs "sT", scenes
    /// named "N_mission"), and "Osiris" and "Aberdeen" select their own. Any other value matches no
    /// branch, so nothing is saved, Next Mission loads nothing and the final-mission block draws no
    /// button.
    /// </summary>
    public string planet;
    public int currentLevel;
    /// <summary>
    /// When nonzero, Next Mission loads the scene named by this number plus a planet suffix; for
    /// example, 3 with planet "Osiris" loads "3_mission_Osiris". Zero marks the last mission, which
    /// triggers the achievements.
    /// </summary>
    public int nextLevel;

    /// <summary>
    /// Each flag starts true and is cleared only by its own LoadScores callback. The total-score
    /// label and scoresLoaded both wait until all three are false.
    /// </summary>
    private bool notLoadedT = true;
    private bool notLoadedO = true;
    private bool notLoadedA = true;

    public string DomainName;
    public bool CheckSiteURL;
    /// <summary>
    /// Best score per planet. Their sum is the total shown and submitted on game over, so a planet
    /// with no data adds 0.
    /// </summary>
    int sT;
    int sO;
    int sA;
  
    /// <summary>
    /// Set when SaveBestScore records a new best for that planet. Any one of them marks the save
    /// done, and it makes the matching load callback keep the saved value.
    /// </summary>
    bool setT;
    bool setO;
    bool setA;

    /// <summary>
    /// Once true, these flags stop LoadScores and SaveBestScore from running again. Nothing in this
    /// class sets them back to false, so each stays true for the component's lifetime.
    /// </summary>
    bool scoresSaved;
    bool scoresLoaded;
 
    bool loadStarted;
    bool saveStarted;

    // Static Menu GUI
    public GameUI()
    {

    }

    /// <summary>
    /// Runs before Start, so DomainName is resolved before any other setup reads the scene.
    /// </summary>
    public void Awake()
    {
        // Only parses the URL when CheckSiteURL is set in the Inspector.
        ResolvePageAddress();

        loadStarted = false;
        saveStarted = false;

    }

    /// <summary>
    /// Clearing loadStarted and saveStarted when the component is enabled lets a new scene or a
    /// re-enabled overlay load and save scores again.
    /// </summary>
    void OnEnable()
    {
        loadStarted = false;
        saveStarted = false;
    }

    void Start()
    {
        // Check Domains
        CheckDomains();

        // game is read without a null check by the HUD and the game-over screen, so a GameManager
        // must exist in the scene before those screens draw.
        game = (GameManager)FindObjectOfType(typeof(GameManager));
        play = (PlayerController)FindObjectOfType(typeof(PlayerController));
        // With no PlayerController in the scene yet, the game screen looks for it again later.
        if (play)
            weapon = play.GetComponent<WeaponController>();
        // Time.timeScale is a global that outlives scene loads. A level entered while a menu had
        // it at 0 would stay frozen without this reset.
        Time.timeScale = 1.0f;

    }


    /// <summary>
    /// Copies the asynchronous results into the two summary flags every frame, so OnGUI's guards
    /// see finished work on the next pass.
    /// </summary>
    void Update()
    {
        // Each run saves only one planet's score, so a single set flag is enough to count the save
        // as done.
        if (setA || setO || setT)

            scoresSaved = true;

        if (notLoadedA == false && notLoadedO == false && notLoadedT == false)

            scoresLoaded = true;

    }

    /// <summary>
    /// Checks every entry, and any match clears CanClick for good. If absoluteURL is empty, no
    /// listed domain is contained in it and clicks stay enabled.
    /// </summary>
    public void CheckDomains()
    {
        foreach (string Domain in DomainsToIgnore)
        {
            if (Application.absoluteURL.Contains(Domain))
            {
                CanClick = false;
            }
        }
    }

    /// <summary>
    /// Keeps only the Uri's host, without scheme, port or path. new Uri throws on an empty or
    /// relative string, so CheckSiteURL should only be enabled where the page URL is absolute.
    /// </summary>
    public void ResolvePageAddress()
    {
        if (CheckSiteURL)
        {

            Uri urlParts = new Uri(Application.absoluteURL);

            SetPageAddress(urlParts.Host);

        }
    }

    public void SetPageAddress(string address)
    {
        DomainName = address;
    }

    /// <summary>
    /// Returns early for guests, so no unlock is requested without a logged-in user. The completed
    /// screen calls this from OnGUI, so it runs on every GUI pass while that screen shows.
    /// </summary>
    public void UnlockAchievementTerreCompleted()
    {
    
        if (!User.LoggedIn())
            return;
        
        var achievementUnlocker = new AchievementUnlocker("Hope of Humanity", "YOUR_ACHIEVEMENT_KEY_TERRE");
		
        I.UnlockAchievement(achievementUnlocker);
  
    }

    /// <summary>
    /// Same pattern as the Terre unlock, for the Osiris final mission.
    /// </summary>
    public void UnlockAchievementOsirisCompleted()
    {
   

        
        if (!User.LoggedIn())
            return;
        
        var achievementUnlocker = new AchievementUnlocker("I'm Here To Rescue You", "YOUR_ACHIEVEMENT_KEY_OSIRIS");
		
        I.UnlockAchievement(achievementUnlocker);
        
      

        
    }

    /// <summary>
    /// Same pattern as the Terre unlock, for the Aberdeen final mission.
    /// </summary>
    public void UnlockAchievementAberdeenCompleted()
    {
      
        if (!User.LoggedIn())
            return;
        
        var achievementUnlocker = new AchievementUnlocker("The Savior", "YOUR_ACHIEVEMENT_KEY_ABERDEEN");
		
        I.UnlockAchievement(achievementUnlocker);
        
        
    }

    /// <summary>
    /// Called by whichever final mission finds all three IntroManager planet flags set.
    /// </summary>
    public void UnlockAchievementAllCompleted()
    {
    
        if (!User.LoggedIn())
            return;
        
        var achievementUnlocker = new AchievementUnlocker("The Legend", "YOUR_ACHIEVEMENT_KEY_ALL");
		
        I.UnlockAchievement(achievementUnlocker);
       
        
    }

    /// <summary>
    /// Does the same as ShowLeaderBoard but is private. Nothing in this class calls it.
    /// </summary>
    void ShowLeaderBoard2()
    {
        I.Leaderboard();
    }

    /// <summary>
    /// Opens the Idnet leaderboard. A successful highscore post calls it, and so does the
    /// Leaderboard button.
    /// </summary>
    public void ShowLeaderBoard()
    {
        I.Leaderboard();
    }

    /// <summary>
    /// Issues all three reads at once. They may finish in any order on later frames, and each one
    /// touches only its own planet's fields.
    /// </summary>
    public void LoadScores()
    {

        // Once all three reads have reported, further calls do nothing.
        if (!scoresLoaded)
        {

            // Each callback clears its own notLoaded flag, and Update sets scoresLoaded once all
            // three are clear. A failed read counts as a loaded zero so the game-over screen can
            // stop showing its loading text. A best that the save has already raised is kept.
            I.Get<int>("ScoreTerre", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
            {

                if (setT)
                {
                    notLoadedT = false;
                }
                else if (getException != null)
                {
                    sT = 0;
                    notLoadedT = false;
                }
                else
                {


                    // For example, a stored value of 1200 becomes sT = 1200 and adds 1200 to the
                    // displayed total.
                    sT = keyValuePair.Value;

                    notLoadedT = false;
                }

            });
            // Same handling as the Terre read, for Osiris, guarded by setO.
            I.Get<int>("ScoreOsiris", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
            {
                if (setO)
                {
                    notLoadedO = false;
                }
                else if (getException != null)

                {
                    sO = 0;
                    notLoadedO = false;
                }

                else
                {


                    sO = keyValuePair.Value;
                    notLoadedO = false;

                }

            });


            // Same handling as the Terre read, for Aberdeen, guarded by setA.
            I.Get<int>("ScoreAberdeen", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
            {

                if (setA)
                {
                    notLoadedA = false;
                }
                else if (getException != null)

                {
                    sA = 0;
                    notLoadedA = false;
                }

                else
                {
                    sA = keyValuePair.Value;
                    notLoadedA = false;
                }

            });
        }
    }

    /// <summary>
    /// Stores the current run's score as the best for the planet in planet. A logged-in user has
    /// the stored value read first, and the score is posted only if it is higher. A guest has it
    /// compared against PlayerPrefs. In both paths only the branch for the current planet runs.
    /// </summary>
    public void SaveBestScore()
    {

        // GetComponent<GameUI>() finds this component, so the real guard is scoresSaved, which
        // stops the work from repeating once a save is done.
        if (GetComponent<GameUI>() && !scoresSaved)
        {
            if (User.LoggedIn())
            {
                Debug.Log("Ja kurwa zdes laziju");

                // An empty planet name stands for the first planet throughout this class.
                if (planet == string.Empty && GetComponent<GameUI>())

                {

                    I.Get<int>("ScoreTerre", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
                    {

                        if (getException != null)
                           
                        {
                            // When the read fails, the current score is posted without a
                            // comparison and becomes the local best.
                            I.Post("ScoreTerre", GetComponent<GameManager>().Score);
                            // Score is read from a GameManager on this same GameObject, not from
                            // the game field, so GameUI must sit beside a GameManager.
                            this.sT = GetComponent<GameManager>().Score;
                            setT = true;


                        }

                        else if (GetComponent<GameUI>())
                        {
                          

                            // The comparison is strict. With 500 stored and a score of 500,
                            // nothing is posted, setT stays false, and sT keeps the loaded 500.
                            if (keyValuePair.Value < GetComponent<GameManager>().Score)
                            {
                              
                                    I.Post("ScoreTerre", GetComponent<GameManager>().Score);
                                    this.sT = GetComponent<GameManager>().Score;
                                setT = true;
                              
                            }

                        }

                    });
                }

                // Same read-compare-post sequence against "ScoreOsiris", updating sO and setO.
                if (planet == "Osiris" && GetComponent<GameUI>())

                {


                    I.Get<int>("ScoreOsiris", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
                    {

                        if (getException != null)

                        {
                            I.Post("ScoreOsiris", GetComponent<GameManager>().Score);
                            this.sO = GetComponent<GameManager>().Score;
                            setO = true;


                        }

                        else if (GetComponent<GameUI>())
                        {






                            if (keyValuePair.Value < GetComponent<GameManager>().Score)

                            {

                                    I.Post("ScoreOsiris", GetComponent<GameManager>().Score);

                                    this.sO = GetComponent<GameManager>().Score;

                                    setO = true;
                                
                            }

                        }

                    });


                }

                // Same read-compare-post sequence against "ScoreAberdeen", updating sA and setA.
                if (planet == "Aberdeen" && GetComponent<GameUI>())

                {


                    I.Get<int>("ScoreAberdeen", delegate (KeyValuePair<string, int> keyValuePair, Exception getException)
                    {

                        if (getException != null)

                        {
                            I.Post("ScoreAberdeen", GetComponent<GameManager>().Score);
                            this.sA = GetComponent<GameManager>().Score;
                            setA = true;


                        }

                        else if (GetComponent<GameUI>())
                        {


                            if (keyValuePair.Value < GetComponent<GameManager>().Score)

                            {

                                    I.Post("ScoreAberdeen", GetComponent<GameManager>().Score);
                                    this.sA = GetComponent<GameManager>().Score;
                                    setA = true;
                                
                            }

                        }

                    });
                }

            }

            else
            {
             
                // The guest branch sets sA to this run's score, not the stored best. With 800
                // stored and a run of 600, PlayerPrefs keeps 800 while the total uses 600. The
                // guest path never sets a set flag, so scoresSaved waits for the loads.
                if (planet == "Aberdeen")

                {

                    this.sA = GetComponent<GameManager>().Score;

                    if (PlayerPrefs.HasKey("sA"))
                    {
                        if (this.sA > PlayerPrefs.GetInt("sA"))
                        {
                            PlayerPrefs.SetInt("sA", this.sA);
                        }
                    }

                    else
                    {
                        PlayerPrefs.SetInt("sA", this.sA);
                    }

                    Debug.Log("SA");

                }

                if (planet == "Osiris")
                {

                    this.sO = GetComponent<GameManager>().Score;

                    // Osiris uses the PlayerPrefs key "s0", spelled with the digit zero, in all
                    // three calls here. Any other code reading this value must use the same key.
                    if (PlayerPrefs.HasKey("s0"))
                    
                    {
                        if (this.sO > PlayerPrefs.GetInt("s0"))
                        {
                            PlayerPrefs.SetInt("s0", this.sO);
                        }
                    }

                    else
                    {
                        PlayerPrefs.SetInt("s0", this.sO);
                    }

                    Debug.Log("S0");


                }

                // Same keep-the-larger rule under the key "sT" for the first planet.
                if (planet == string.Empty)

                {
                    this.sT = GetComponent<GameManager>().Score;

                    if (PlayerPrefs.HasKey("sT"))
                    {
                        if (this.sT > PlayerPrefs.GetInt("sT"))
                        {
                            PlayerPrefs.SetInt("sT", this.sT);
                        }
                    }

                    else
                    {
                        PlayerPrefs.SetInt("sT", this.sT);
                    }

                    Debug.Log("sT");


                }
            }

        }
    }

    /// <summary>
    /// Unity calls OnGUI several times per frame, once for layout and once for each repaint or
    /// input event. Every assignment and call below therefore repeats within a frame, and
    /// GUI.Button returns true only on the event that completes the click.
    /// </summary>
    public void OnGUI()
    {
        // Set the GUI Skin
		if (skin) {
			GUI.skin = skin;
		}		

        // Only the screen for the current Mode is drawn. A button that changes Mode takes effect
        // on the next GUI pass.
        switch (Mode)
        {

            case 0: // GAME MODE

                // ESCAPE MENU
                if (Input.GetKeyDown(KeyCode.P))
                {

                    // Input.GetKeyDown stays true for every GUI event in the frame the key goes
                    // down, so the switch to pause happens once per press.
                    Mode = 2;

                }

                if (play)
                {


                    // Reactivated on every HUD pass because each menu screen sets Active to false.
                    // Returning Mode to 0 is enough to give control back.
                    play.Active = true;
                    // TOP LEFT
                    GUI.skin.label.alignment = TextAnchor.UpperLeft;

                    // Font size and alignment are changed on the shared skin's label style. They
                    // carry over to later labels and screens until something sets them again.
                    GUI.skin.label.fontSize = 30;

                    // Shows Kills and Score only when all three objectives equal exactly 999 and
                    // no timer runs. Any other combination lists the objectives instead.
                    if (game.objectiveFighter == 999 && game.objectiveCruiser == 999 && game.objectiveStation == 999 && !game.timer)

                    {
                        GUI.Label(new Rect(20, 20, 200, 100), "Kills " + game.Killed.ToString());
                        GUI.Label(new Rect(20, 60, 200, 100), "Score " + game.Score.ToString());
                    }

                    else
                    {
                        GUI.Label(new Rect(20, 20, 200, 100), "Objectives:");

                        int counter = 20;

                        GUI.skin.label.fontSize = 14;

                        if (game.objectiveFighter > 0)
                        {
                            counter += 20;

                            GUI.Label(new Rect(12, 20 + counter, 300, 100), "Destroy enemy fighters: " + game.killedFighter + "/" + game.objectiveFighter);
                        }

                        if (game.objectiveCruiser > 0)
                        {
                            counter += 20;

                            GUI.Label(new Rect(12, 20 + counter, 300, 100), "Destroy enemy cruisers: " + game.killedCruiser + "/" + game.objectiveCruiser);
                        }

                        if (game.objectiveStation > 0)
                        {
                            counter += 20;

                            GUI.Label(new Rect(12, 20 + counter, 300, 100), "Destroy enemy station: " + game.killedStation + "/" + game.objectiveStation);
                        }

                        if (game.timer)
                        {
                            counter += 20;

                            GUI.Label(new Rect(12, 20 + counter, 300, 100), "Help will arrive in: " + game.time);
                        }
                    }



                    // RIGHT BOTTOM


                    GUI.skin.label.fontSize = 16;



                    // Only the current weapon's icon is checked. The branches below index entries
                    // 0 to 3 directly, so WeaponLists needs at least four entries whenever the
                    // current one has an icon.
                    if (weapon.WeaponLists[weapon.CurrentWeapon].Icon)
                    {


                        // The current weapon is drawn at 80 px in the bottom slot, and the others
                        // follow in cyclic order upward at 60 px steps. With weapon 2 current, the
                        // order from the bottom is 2, 3, 0, 1.
                        if (weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[0])
                        {

                            GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[0].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[1].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[2].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[3].Icon);



                        }

                        else if (weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[1])

                        {
                            GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[1].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[2].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[3].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[0].Icon);

                        }

                        else if (weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[2])

                        {

                            GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[2].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[3].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[0].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[1].Icon);


                        }

                       
                        else if (weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[3])

                        {
                            GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[3].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[0].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[1].Icon);
                            GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[2].Icon);


                        }

                    }
                   


                    // While reloading, the label shows floor((1 − ReloadingProcess) × 100). A
                    // process of 0.35 shows "65%", and otherwise the ammo count is shown.
                    if (weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0)
                    {
                        // Weapons with InfinityAmmo get no label in either state.
                        if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
                        {
                            GUI.Label(new Rect(90, Screen.height - 100, 200, 30), Mathf.Floor((1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100) + "%");
                        }

                    }
                    else
                    {
                        if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
                        {
                            GUI.Label(new Rect(90, Screen.height - 100, 200, 30), weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString());
                        }
                    }

                    GUI.skin.label.alignment = TextAnchor.UpperLeft;
                    // Control hints along the bottom edge, aligned left and right.
                    GUI.Label(new Rect(20, Screen.height - 25, 250, 30), "R Mouse : Switch Guns");

                    GUI.skin.label.alignment = TextAnchor.UpperRight;
                    GUI.Label(new Rect(Screen.width - 270, Screen.height - 25, 250, 30), "Press P to Pause");
                }
                else
                {
                   
                    // While no player exists this frame, the HUD is skipped and the lookup is
                    // retried.
                    play = (PlayerController)FindObjectOfType(typeof(PlayerController));
                    if (play)
                        weapon = play.GetComponent<WeaponController>();
                }





                break;

            // Entered when something outside this class sets Mode to 1. From then on it keeps the
            // player inactive and the game paused until a button loads a scene.
            case 1: // GAME OVER

                if (play)
                {

                    play.Active = false;
                }

                // Frees the cursor so the menu buttons can be clicked.
                MouseLock.MouseLocked = false;
                // Every menu mode sets timeScale to 0. Resume and the buttons that go to the main menu set it back to 1, and
                // Start does so when a level loads, so a scene change from game over starts
                // unpaused.
                Time.timeScale = 0.0f;

                GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);

                if (GUI.Button(new Rect(Screen.width / 2 - 300, Screen.height / 2 + 100, 300, 40), "Restart"))
                {

                    // Reloads the current scene. Start in the new scene resets Time.timeScale to
                    // 1.
                    Application.LoadLevel(Application.loadedLevelName);

                }


                // Uses the same condition as the HUD's Kills/Score view. Only in that case does
                // the score load, save and submit flow run; every other game over shows a plain
                // "Game Over" with a main menu button.
                if (game.objectiveFighter == 999 && game.objectiveCruiser == 999 && game.objectiveStation == 999 && !game.timer)

                {
                    // Repeats Update's checks so this pass sees a callback that finished since the
                    // last Update.
                    if (setA || setO || setT)

                        scoresSaved = true;

                    if (notLoadedA == false && notLoadedO == false && notLoadedT == false)

                        scoresLoaded = true;


                    // OnGUI runs several times a frame, so loadStarted and saveStarted make sure the
                    // load and the save are each started at most once per enable. The async
                    // callbacks finish on later frames.
                    if (scoresLoaded == false && loadStarted == false)
                    {


                        loadStarted = true;

                        LoadScores();


                    }
                    if (scoresSaved == false && saveStarted == false)

                    {




                        saveStarted = true;
                        SaveBestScore();



                    }

                    // Recomputed on every pass, so a save that raises one planet's value later
                    // changes the displayed total. For example, sT 1200, sO 0 and sA 300 give
                    // 1500.
                    int bestScore = this.sA + this.sT + this.sO;

                    if (notLoadedT == false && notLoadedO == false && notLoadedA == false)

                    {
                        // Once all three loads have reported, both flags are marked true. This
                        // stops any further load or save from being started.
                        this.scoresLoaded = true;
                        this.scoresSaved = true;
                        GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), " Your Total Score: " + bestScore.ToString());
                    }

                    else if (notLoadedT || notLoadedO || notLoadedA)
                    {
                        GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Loading Your Score...");

                    }

                    // A guest's total is stored on User.Current before the login dialog opens. The
                    // login callback only logs, so posting the highscore needs another click once
                    // logged in.
                    if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Submit Your Score"))
                    {

                        if (!User.LoggedIn())
                        {
                           
                            User.Current.BestScore = bestScore;
                            
                            I.LoginRegister(loginRegisterException =>
                            {
                                
                                if (User.LoggedIn())
                                {
                                
                                  
                                    Debug.Log("User logged in: Nickname " + User.Current.Nickname);
                                }
                              
                            }
                            );
                        }
                        else
                        {
                            // Posts the summed total. Errors are only logged, and success opens
                            // the leaderboard.
                            I.PostHighscore(bestScore, (score, postHighscoreException) =>
                            {
                             
                                if (postHighscoreException != null)
                                {
                                    Debug.LogException(postHighscoreException);
                                }
                                else
                                {
                                    
                                    ShowLeaderBoard();
                                }
                            });
                        }
                    }


                    if (GUI.Button(new Rect((Screen.width / 2) + 10, Screen.height / 2 + 100, 300, 40), "Leaderboard"))
                    {
                        // Copies the total onto the current user before opening the board, for
                        // logged-in users and guests alike.
                        User.Current.BestScore = bestScore;
                        ShowLeaderBoard();


                    }



                    if (GUI.Button(new Rect(Screen.width / 2 - 160, Screen.height / 2 + 150, 300, 40), "Main menu"))
                    {


                        // Restores the time scale before leaving, since this screen set it to 0.
                        Time.timeScale = 1.0f;
                        Application.LoadLevel("Mainmenu");


                    }
                }


                // END TIME MENU

                else
                {

                    // Shown when an objective or timer was set, with no score handling at all.
                    GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Game Over");

                    if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 100, 300, 40), "Main menu"))
                    {


                        Time.timeScale = 1.0f;
                        Application.LoadLevel("Mainmenu");

                    }
                }



            

//y8

                if (CanClick)
                {

                    // The logo block is drawn on every menu screen. It needs skin to be assigned
                    // with at least four custom styles, since indices 1 and 3 are used. A 256×128
                    // logo gives a 64×32 button with its left edge 32 px left of centre and its
                    // bottom 5 px above the screen edge.
                    GUI.Label(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 30, Screen.width, 30), "Play More Games", skin.customStyles[1]);

                    if (GUI.Button(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), string.Empty, skin.customStyles[3]))

                    {

                        // Sets the library's game name on each click, right before the click is
                        // reported.
                        Idnet.I.GameName = "Terre Defense";
                        I.Y8LogoClicked();

                    }
                }

                else if (!CanClick)

                {

                    // Drawn in the same rectangle as the button but with no click handling.
                    GUI.DrawTexture(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), y8Logo);

                }

//end



                break;

            // Reached by pressing P on the HUD or with Back from settings or instructions. It
            // pauses time and frees the cursor.
            case 2: // BREAK MENU

                if (play)
                {

                    play.Active = false;
                }

                MouseLock.MouseLocked = false;
                Time.timeScale = 0.0f;

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;

                GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
                GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), "Resume"))
                {

                    // Returns to the HUD, which reactivates the player on its next pass.
                    Mode = 0;
                    Time.timeScale = 1.0f;

                }

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Instructions"))
                {

                    // Instructions and Settings both return here through their Back buttons.
                    Mode = 5;

                }

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 100, 300, 40), "Settings"))
                {

                    Mode = 4;

                }

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 150, 300, 40), "Quit to Main Menu"))
                {

                    Time.timeScale = 1.0f;
                    Mode = 0;
                    // Sets Mode and the time scale before the load, so this component draws the
                    // HUD and time runs if it is still around after the scene change.
                    Application.LoadLevel("Mainmenu");



                }
//y8 

                if (CanClick)
                {

                    GUI.Label(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 30, Screen.width, 30), "Play More Games", skin.customStyles[1]);

                    if (GUI.Button(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), string.Empty, skin.customStyles[3]))

                    {

                        Idnet.I.GameName = "Terre Defense";
                        I.Y8LogoClicked();

                    }
                }

                else if (!CanClick)

                {

                    GUI.DrawTexture(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), y8Logo);

                }

//end y8



                break;

            // Entered when Mode is set to 3 from outside. It greets the logged-in user by
            // nickname, or uses a generic greeting.
            case 3: // COMPLETED MENU

                if (play)
                {

                    play.Active = false;
                }

                MouseLock.MouseLocked = false;
                Time.timeScale = 0.0f;

                GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                if (Idnet.User.LoggedIn()) { 
                    GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Well done, " + Idnet.User.Current.Nickname + "!", skin.customStyles[2]);
                }
                else
                {
                    GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Well done, pilot!", skin.customStyles[2]);
                }
                GUI.DrawTexture(new Rect(Screen.width / 2 - misComplete.width / 2, Screen.height / 2 - 150, misComplete.width, misComplete.height), misComplete);



                // A nonzero nextLevel offers Next Mission and Main menu. Zero means the planet's
                // campaign is finished.
                if (nextLevel != 0)
                {

                    if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Next Mission"))
                    {
                        // The scene name is the level number plus a suffix for the planet; the
                        // first planet has no suffix, so 2 loads "2_mission".
                        if (planet == string.Empty)
                        {

                            Application.LoadLevel(nextLevel.ToString() + "_mission");

                        }
                        else if (planet == "Osiris")
                        {
                            Application.LoadLevel(nextLevel.ToString() + "_mission_Osiris");
                        }
                        else if (planet == "Aberdeen")
                        {
                            Application.LoadLevel(nextLevel.ToString() + "_mission_Aberdeen");
                        }
                    }

                    if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 100, 300, 40), "Main menu"))
                    {


                        Time.timeScale = 1.0f;
                        Application.LoadLevel("Mainmenu");

                    }

                }

                else if (nextLevel == 0)
                {

                    // Marks the planet complete in IntroManager's static flags and requests the
                    // achievement on every pass. The all-planets unlock also needs the other two
                    // static flags to be true.
                    if (planet == string.Empty)
                    {
                        IntroManager.Terre = true;

                        UnlockAchievementTerreCompleted();

                        if (IntroManager.Aberdeen && IntroManager.Terre && IntroManager.Osiris)

                        {

                            UnlockAchievementAllCompleted();

                        }

                        if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Main menu"))
                        {

                            // On a final mission, the button loads the planet's ending scene
                            // instead of the main menu.
                            Application.LoadLevel("EndGame_Terre");

                        }


                    }

                    else if (string.Equals(planet, "Osiris"))

                    {
                        // Same completion steps as the first planet, recording Osiris.
                        IntroManager.Osiris = true;
                        UnlockAchievementOsirisCompleted();

                        if (IntroManager.Aberdeen && IntroManager.Terre && IntroManager.Osiris)

                        {

                            UnlockAchievementAllCompleted();

                        }

                        if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Main menu"))
                        {

                            Application.LoadLevel("EndGame_Osiris");

                        }

                    }

                    else if (planet == "Aberdeen")
                    {
                        // Same completion steps as the first planet, recording Aberdeen.
                        IntroManager.Aberdeen = true;

                        UnlockAchievementAberdeenCompleted();

                        if (IntroManager.Aberdeen && IntroManager.Terre && IntroManager.Osiris)

                        {
                            
                            UnlockAchievementAllCompleted();
                            
                        }

                        if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 50, 300, 40), "Main menu"))
                        {

                            Application.LoadLevel("EndGame_Aberdeen");

                        }

                    }

                    

 
                }


//y8

                if (CanClick)
                {

                    GUI.Label(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 30, Screen.width, 30), "Play More Games", skin.customStyles[1]);

                    if (GUI.Button(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), string.Empty, skin.customStyles[3]))

                    {

                        Idnet.I.GameName = "Terre Defense";

                        I.Y8LogoClicked();
                    }
                }

                else if (!CanClick)

                {

                    GUI.DrawTexture(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), y8Logo);

                }

//end



                break;

            // Reached from the pause screen. It pauses the game and frees the cursor like the
            // other menus.
            case 4: // SETTING MENU

                if (play)
                {

                    play.Active = false;
                }

                MouseLock.MouseLocked = false;
                Time.timeScale = 0.0f;

                GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), "Switch Fullscreen"))
                {

                    // Switches between fullscreen and windowed each time the button is clicked.
                    Screen.fullScreen = !Screen.fullScreen;

                }

                GUI.Label(new Rect(0, Screen.height / 2 + 50, Screen.width, 48), "Sound Settings");

                // The slider returns the possibly dragged value in the 0–1 range. It is written
                // back to the field so it survives later passes, and applied to the global
                // listener volume at once.
                hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 100, 100, 30), hSliderValue, 0.0f, 1.0f);
                AudioListener.volume = hSliderValue;


                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 150, 300, 40), "Back"))
                {

                    // Back returns to the pause screen, not to the HUD.
                    Mode = 2;

                }

//y8 logo

                if (CanClick)
                {

                    GUI.Label(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 30, Screen.width, 30), "Play More Games", skin.customStyles[1]);

                    if (GUI.Button(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), string.Empty, skin.customStyles[3]))

                    {

                        Idnet.I.GameName = "Terre Defense";

                        I.Y8LogoClicked();

                    }
                }

                else if (!CanClick)

                {

                    GUI.DrawTexture(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), y8Logo);

                }

//end y8

                break;

            // Reached from the pause screen. It shows static control text in rows 20 px apart,
            // starting at the vertical centre.
            case 5: // INSTRUCTION MENU

                if (play)
                {

                    play.Active = false;
                }

                MouseLock.MouseLocked = false;
                Time.timeScale = 0.0f;

                GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);

                GUI.skin.label.alignment = TextAnchor.MiddleCenter;
                GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width / 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);

                GUI.Label(new Rect(0, Screen.height / 2, Screen.width, 48), "Press Left Mouse Button to shoot.");
                GUI.Label(new Rect(0, Screen.height / 2 + 20, Screen.width, 48), "Press Right Mouse Button to change weapon.");
                GUI.Label(new Rect(0, Screen.height / 2 + 40, Screen.width, 48), "Use W A S D Buttons to move.");
                GUI.Label(new Rect(0, Screen.height / 2 + 60, Screen.width, 48), "In the Campaign Mode your objective is written in the top-left corner.");
                GUI.Label(new Rect(0, Screen.height / 2 + 80, Screen.width, 48), "In the Survival Mode your score is written in the top-left corner.");

                if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 150, 300, 40), "Back"))
                {

                    // Back returns to the pause screen.
                    Mode = 2;

                }

//y8 logo

                if (CanClick)
                {

                    GUI.Label(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 30, Screen.width, 30), "Play More Games", skin.customStyles[1]);

                    if (GUI.Button(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), string.Empty, skin.customStyles[3]))

                    {

                        Idnet.I.GameName = "Terre Defense";

                        I.Y8LogoClicked();

                    }
                }

                else if (!CanClick)

                {

                    GUI.DrawTexture(new Rect(Screen.width / 2 - y8Logo.width / 8, Screen.height - y8Logo.height / 4 - 5, y8Logo.width / 4, y8Logo.height / 4), y8Logo);

                }

//end y8

                break;

        }
    }
}
