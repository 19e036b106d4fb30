using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Steamworks;
using System.Collections;

public class GameControl : MonoBehaviour
{
    /*******************************Game Creation Objects********************************************/
    public Vector3 spawnDebris;                //This Vector controls the spawning of small particles that emulate a space explosion when an enemy is destroyed. 
    public GameObject[] asteroids;             //A container to hold asteroid assets in top down view.
    public GameObject[] pirates;               //A container that holds the pirates, both Corsair and their Drones.
    public GameObject levelBoss;               //This is the level boss creation object.
    public GameObject miniBoss;                //The creation object of the mini level boss.
    public GameObject[] hydrium;               //The hydrium power energrid.
    public GameObject[] power;                 //A container for powerups and bonuses.
    public RectTransform[] HydBar;             //A container for hydrium power level graphics.
    public RectTransform[] WeapBar;            //A container for current weapons graphics.
    public RectTransform[] DialogBox;          //A container for miovie dialog prefabs.
    public RectTransform[] SlideText;          //A container for dialog various warnings as they slide accross the game field.
    public GameObject[] LifeBar;               //Player Life Bar.
    public GameObject waveComplete;            //An audio clip meant to inform the player that they survived the latest wave.
    public GameObject gameOverVoice;           //A promotion of the game's final outcome.
    public GameObject newHighVoice;            //A prompt to inform the player they beat their best score.
    public RectTransform gameOverBorder;       //Mark the end of game.
    public RectTransform[] SlideAcv;           //A container for Achievement panels.
    public Vector3 spawnValues;                //The spawn location vector. For the moment, all things spawn in the same location.
    public int asteroidCount;                  //How many asteroids that will spawn.
    public float spawnWait;                    //How long we wait inbetween individual asteroid spawnings.
    public float startWait;                    //How long to wait before spawning the ropper.
    public float waveWait;                     //How long to wait between waves.
    public int waveCounter;                    //Which wave we are on.

    //Private variables
    private string scoreText;                  //Texts that goes in the upper left screen corner that tells the player their score.
    private int myScore;                       //The player's score.
    private int HydriumWave;                   //How much Hydrium the player has collected so far on the current level.
    private int WepStr;                        //The current weapons strength.
    private int BlsStr;                        //The current blaster's blast strength.
    private int CanStr;                        //The current cannon's round strength.
    private int MisStr;                        //The current misssile's explosive strength.
    private bool AutoFire;                     //If the player has autofire allowed or not.
    private int NumLives;                      //How many lives they have left.
    private bool SmartBomb;                    //If they player is carying a Smart Bomb or not.
    private float SmartTimer;                  //A timer to set how long the smartbomb blast window is.
    private bool BossDead;                     //Dead or alive.
    private bool MiniDead;                     //Dead or alive.
    private bool PhaseTwo;                     //Phase One or Phase Two.
    private bool PlayMyMovie;                  //The feed from the Providence to the player.
    private int myWeapon;                      //Which weapon the player is using.
    private int isShield;                      //If the player has the shield powerup or not.
    private int isLeftDrone;                   //Same but for either Drone.
    private int isRightDrone;                  //Same but either Drone.
    private float fireRate;                    //The rate the weapon fires.
    private int NumOrbs;                       //Number of Smart Orbs the player has collected.
    private bool gameOver;                     //Describes whether the game is over or not.
    private bool restartMe;                    //Describes whether the player can restart the game.
    private bool newHigh;                      //New high score.
    private float TrueBonus;                   //How much bonus the player has accumulated.
    private int DisplayBonus;                  //Different display if the player has any bonus accumulated or not.
    private string bonusText;                  //How much bonus the player has collected, visual only.
    private string myWaveText;                 //Your current wave.
    public int MyScreenIndex;                  //Holds designation between game levels.
    private bool LevelOver;                    //If the level is concluded.
    private float nextPause;                   //If the player is toggling the pause button what's the next setting.
    private bool isPaused;                     //Tells whether the game is paused or not.
    private bool SlowTime;                     //Used for SlowMotion Effect that happens when the player loses a life.
    private float myTimer;                     //Used for SlowMotion Effect that happens when the player loses a life. Duration of the event.
    private bool SlowTime2;                    //Used for SlowMotion Effect that happens when the player loses a life.
    private float SlowTimer;                   //How long to make everything in SlowMotion just before the loss of a life.
    private int LeviHP;                        //The final boss in Arcade Mode, Leviathan's health.
    private bool MySteamOverlay;               //Whether the Steam overlay is currently open.

    //*********Various on screen displays that can be activated.
    public Canvas GameOverMenu;                //The end of the game display.
    public Canvas PauseMenu;                   //When the player pauses the game.
    public Canvas HighScoreMenu;               //When the player beats their best score.
    public GameObject[] DisplayManta;          //Show the player's currently active Manta Ship.
    //************************

    protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;

    public GameControl()
    {

    }

    /// <summary>
    /// The callback is created only when Steam started. Keeping it in a field keeps it alive for as
    /// long as this object exists.
    /// </summary>
    private void OnEnable()
    {
        if (SteamManager.Initialized)
        {
            m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
        }
    }

    private void OnGameOverlayActivated(GameOverlayActivated_t pCallback)
    {
        // Steam reports the overlay state as a byte, so any nonzero value means open.
        if (pCallback.m_bActive != 0)
        {
            Debug.Log("Steam Overlay has been activated");
            MySteamOverlay = true;
        }
        else
        {
            Debug.Log("Steam Overlay has been closed");
            MySteamOverlay = false;
        }

    }

    void Start()
    {
        Cursor.visible = false;                                                     //Hide the mouse.
        PlayerPrefs.SetInt("CurrentLevel", MyScreenIndex);                          //The ship picks its weapon keys by this mission.

        if (MyScreenIndex == 21)                                                    //Special boss battle only level.
        {

        }
        else if (PlayerPrefs.HasKey("MyPaint"))                                     //Show the mantaship the player is currently using.
        {
            switch (PlayerPrefs.GetInt("MyPaint"))
            {
                case 0:
                default:
                    Instantiate(DisplayManta[9], DisplayManta[9].transform.position, DisplayManta[9].transform.rotation);
                    break;
                case 1:
                    Instantiate(DisplayManta[1], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 2:
                    Instantiate(DisplayManta[2], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 3:
                    Instantiate(DisplayManta[3], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 4:
                    Instantiate(DisplayManta[4], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 5:
                    Instantiate(DisplayManta[5], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 6:
                    Instantiate(DisplayManta[6], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 7:
                    Instantiate(DisplayManta[7], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
                case 8:
                    Instantiate(DisplayManta[8], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
                    break;
            }
        }
        else
        {
            Instantiate(DisplayManta[0], DisplayManta[0].transform.position, DisplayManta[0].transform.rotation);
        }

        SlowTime = false;                                                           //Set up the SlowTime effect.
        BossDead = false;                                                           //Oops, the boss isn't dead, is it?
        MiniDead = false;                                                           //Nope, mini boss is still alive too.
        PhaseTwo = false;                                                           //And right now, phasetwo is false for a few levels.
        PlayMyMovie = false;                                                        //Tell whether the the dialogue screen is controling the playfield or not.

        NumLives = 1;                                                               //Start the player off with a single life, and add to that.
        NumOrbs = 0;                                                                //Smart bomb count.
        LeviHP = 0;                                                                 //Levi's health might be a single number or an array of health ranges.
        TrueBonus = 0f;                                                             //The fraction of bonus accrued as the player has played.
        DisplayBonus = 0;                                                           //Number of double points bonuses collected so far. The visual reflection of TrueBonus.
        HydriumWave = 0;                                                            //Number of Hydrium collected so far, level progression marker.
        // Reset at each level start, so the WipeOut threshold of 12 counts only bombs used in this
        // level.
        PlayerPrefs.SetInt("MySmartCount", 0);                                      //Total number of times the player has used a Smart Bomb. Tracker as an achievement.

        // Only sets the unlock flag matching the mission reached. Index 3, 8 and 21 unlock nothing
        // here.
        switch (MyScreenIndex)                                                      //Sets up the total battle count for story mode one time boss battles.
        {
            case 3:
            default:
                //do nothing
                break;
            case 4:
            case 9:
                //two battles.
                PlayerPrefs.SetInt("UnlockP2", 1);
                break;
            case 5:
            case 10:
                //three battles.
                PlayerPrefs.SetInt("UnlockP3", 1);
                break;
            case 6:
            case 11:
                //four battles.
                PlayerPrefs.SetInt("UnlockP4", 1);
                break;
            case 7:
            case 12:
                //five levels.
                PlayerPrefs.SetInt("UnlockP5", 1);
                break;
        }

        // Index 3 to 7 is story mode, 8 to 12 arcade and 21 the final battle. Lives, bonus and
        // hydrium carry over from the matching set of preference keys.
        switch (MyScreenIndex) //Number of lives, Score and Wave Bonuses, and Hydrium leftover from previous mission (Arcade Mode Only)
        {
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            default:
                //Story Mode only.
                NumLives = 2 + PlayerPrefs.GetInt("BonusLife") + PlayerPrefs.GetInt("UpLife") + PlayerPrefs.GetInt("StoryLife");
                AddBonus(PlayerPrefs.GetInt("StoryScoreBonus"), PlayerPrefs.GetFloat("StoryScoreTrueBonus"));
                HydriumWave = PlayerPrefs.GetInt("StoryHydrium");
                //Achievement - "Hydrium Hunter" - Pick up 5 Hydrium Powerups in a game o Story Mode.
                if ((PlayerPrefs.GetInt("Ach26") <= 0) && (PlayerPrefs.GetInt("StoryHydrium") >= 4))
                {
                    PlayerPrefs.SetInt("Ach26", 1);
                    int PlusExp23 = PlayerPrefs.GetInt("MyExp");
                    PlusExp23 += 5;
                    ExpCounter(5);
                    PlayerPrefs.SetInt("MyExp", PlusExp23);
                    DrawAPanel(26);
                    MasterAudio.PlaySound("GoalVoice");
                    MasterAudio.PlaySound("GoalChime");
                }
                break;

            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                //Arcade Mode
                NumLives = 2 + PlayerPrefs.GetInt("BonusLife") + PlayerPrefs.GetInt("UpLife") + PlayerPrefs.GetInt("ArcadeLife");
                AddBonus(PlayerPrefs.GetInt("ArcadeScoreBonus"), PlayerPrefs.GetFloat("ArcadeScoreTrueBonus"));
                HydriumWave = PlayerPrefs.GetInt("ArcadeHydrium");
                //Achievement - "Hydrium Hunter" - Pick up 5 Hydrium Powerups in a game of Arcade Mode.
                if ((PlayerPrefs.GetInt("Ach26") <= 0) && (PlayerPrefs.GetInt("ArcadeHydrium") >= 4))
                {
                    PlayerPrefs.SetInt("Ach26", 1);
                    int PlusExp24 = PlayerPrefs.GetInt("MyExp");
                    PlusExp24 += 5;
                    ExpCounter(5);
                    PlayerPrefs.SetInt("MyExp", PlusExp24);
                    DrawAPanel(26);
                    MasterAudio.PlaySound("GoalVoice");
                    MasterAudio.PlaySound("GoalChime");
                }
                break;

            case 21:
                //Final Battle, special level
                NumLives = 3 + PlayerPrefs.GetInt("BonusLife") + PlayerPrefs.GetInt("UpLife");
                // Calling with zeros still refreshes the bonus text and runs the 300 % check
                // against an empty bonus.
                AddBonus(0, 0);
                HydriumWave = 0;
                break;
        }

        // The carried-over bonuses are summed before this cap. For example 2 + 1 + 1 + 1 in story
        // mode gives 5, and anything higher is clamped to 5, the most the HUD can draw.
        if (NumLives > 5)//Cap the number of lives at five.
        {
            NumLives = 5;
        }

        // Draws one LifeBar prefab per life, so LifeBar needs at least five entries. Zero lives
        // draws nothing.
        switch (NumLives) //Draw the lives HUD box.
        {
            case 0:
            default:
                break;
            case 1:
                Instantiate(LifeBar[0], LifeBar[0].transform.position, LifeBar[0].transform.rotation);
                break;
            case 2:
                Instantiate(LifeBar[0], LifeBar[0].transform.position, LifeBar[0].transform.rotation);
                Instantiate(LifeBar[1], LifeBar[1].transform.position, LifeBar[1].transform.rotation);
                break;
            case 3:
                Instantiate(LifeBar[0], LifeBar[0].transform.position, LifeBar[0].transform.rotation);
                Instantiate(LifeBar[1], LifeBar[1].transform.position, LifeBar[1].transform.rotation);
                Instantiate(LifeBar[2], LifeBar[2].transform.position, LifeBar[2].transform.rotation);
                break;
            case 4:
                Instantiate(LifeBar[0], LifeBar[0].transform.position, LifeBar[0].transform.rotation);
                Instantiate(LifeBar[1], LifeBar[1].transform.position, LifeBar[1].transform.rotation);
                Instantiate(LifeBar[2], LifeBar[2].transform.position, LifeBar[2].transform.rotation);
                Instantiate(LifeBar[3], LifeBar[3].transform.position, LifeBar[3].transform.rotation);
                break;
            case 5:
                Instantiate(LifeBar[0], LifeBar[0].transform.position, LifeBar[0].transform.rotation);
                Instantiate(LifeBar[1], LifeBar[1].transform.position, LifeBar[1].transform.rotation);
                Instantiate(LifeBar[2], LifeBar[2].transform.position, LifeBar[2].transform.rotation);
                Instantiate(LifeBar[3], LifeBar[3].transform.position, LifeBar[3].transform.rotation);
                Instantiate(LifeBar[4], LifeBar[4].transform.position, LifeBar[4].transform.rotation);
                break;
        }

        if ((PlayerPrefs.GetInt("Ach25") <= 0) && (NumLives >= 5)) //Achievement - "Max Power" - Reach the maximum number of lives in one mission.
        {
            PlayerPrefs.SetInt("Ach25", 1);
            int PlusExp22 = PlayerPrefs.GetInt("MyExp");
            PlusExp22 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp22);
            DrawAPanel(25);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        /***************On Screen Displays/HUD***************/
        GameOverMenu.enabled = false;                        //Remove the end of game image, we haven't died yet.
        PauseMenu.enabled = false;                           //Remove the pause game image, we're not paused yet.
        HighScoreMenu.enabled = false;                       //Remove the new high score image, we haven't achieved that yet.

        isPaused = false;                                    //Start the player off with a game in progress.
        SmartBomb = false;                                   //Start without a smart bomb yet, wait until a destroyed enemy has a chance to give one to the player.
        // The score carries over between missions through preferences. RetryThisLevel zeroes it
        // before reloading.
        myScore = PlayerPrefs.GetInt("MyCurrentScore");      //Carry over the player's score.
        // Weapon group 0 starts a fresh strength-1 blaster. Groups 1 to 3 restore the saved
        // strength of that weapon. The fire rates are 0.3 s for the blaster, 0.2 s for the cannon
        // and 0.82 s for missiles.
        switch (MyScreenIndex) //Set up how the starting weapon is within the current game mode.
        {
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            default:
                switch (PlayerPrefs.GetInt("StoryWepGroup"))
                {
                    case 0:
                        myWeapon = 1;
                        WepStr = 1;
                        BlsStr = 1;
                        MisStr = 0;
                        CanStr = 0;
                        fireRate = 0.3f;
                        PlayerPrefs.SetInt("MyBlastCount", 1);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        break;
                    case 1:
                        myWeapon = 1;
                        WepStr = PlayerPrefs.GetInt("StoryBlaster");
                        BlsStr = PlayerPrefs.GetInt("StoryBlaster");
                        MisStr = 0;
                        CanStr = 0;
                        fireRate = 0.3f;
                        PlayerPrefs.SetInt("MyBlastCount", 1);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        break;
                    case 2:
                        myWeapon = 2;
                        WepStr = PlayerPrefs.GetInt("StoryCannon");
                        BlsStr = 0;
                        MisStr = 0;
                        CanStr = PlayerPrefs.GetInt("StoryCannon");
                        fireRate = 0.2f;
                        PlayerPrefs.SetInt("MyBlastCount", 0);
                        PlayerPrefs.SetInt("MyCanCount", 1);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        break;
                    case 3:
                        myWeapon = 3;
                        WepStr = PlayerPrefs.GetInt("StoryMissile");
                        BlsStr = 0;
                        MisStr = PlayerPrefs.GetInt("StoryMissile");
                        CanStr = 0;
                        fireRate = 0.82f;
                        PlayerPrefs.SetInt("MyBlastCount", 0);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 1);
                        break;
                }

                break;

            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
                switch (PlayerPrefs.GetInt("ArcadeWepGroup"))
                {
                    case 0:
                        PlayerPrefs.SetInt("MyBlastCount", 1);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        myWeapon = 1;
                        WepStr = 1;
                        BlsStr = 1;
                        MisStr = 0;
                        CanStr = 0;
                        fireRate = 0.3f;
                        break;
                    case 1:
                        PlayerPrefs.SetInt("MyBlastCount", 1);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        myWeapon = 1;
                        WepStr = PlayerPrefs.GetInt("ArcadeBlaster");
                        BlsStr = PlayerPrefs.GetInt("ArcadeBlaster");
                        MisStr = 0;
                        CanStr = 0;
                        fireRate = 0.3f;
                        break;
                    case 2:
                        PlayerPrefs.SetInt("MyBlastCount", 0);
                        PlayerPrefs.SetInt("MyCanCount", 1);
                        PlayerPrefs.SetInt("MyMisCount", 0);
                        myWeapon = 2;
                        WepStr = PlayerPrefs.GetInt("ArcadeCannon");
                        BlsStr = 0;
                        MisStr = 0;
                        CanStr = PlayerPrefs.GetInt("ArcadeCannon");
                        fireRate = 0.2f;
                        break;
                    case 3:
                        PlayerPrefs.SetInt("MyBlastCount", 0);
                        PlayerPrefs.SetInt("MyCanCount", 0);
                        PlayerPrefs.SetInt("MyMisCount", 1);
                        myWeapon = 3;
                        WepStr = PlayerPrefs.GetInt("ArcadeMissile");
                        BlsStr = 0;
                        MisStr = PlayerPrefs.GetInt("ArcadeMissile");
                        CanStr = 0;
                        fireRate = 0.82f;
                        break;
                }

                break;

            case 21:
                //One Boss Battle Only, special level
                PlayerPrefs.SetInt("MyBlastCount", 0);
                PlayerPrefs.SetInt("MyCanCount", 0);
                PlayerPrefs.SetInt("MyMisCount", 1);
                myWeapon = 3;
                WepStr = 4;
                BlsStr = 0;
                MisStr = 4;
                CanStr = 0;
                fireRate = 0.82f;
                break;
        }

        // AutoFire always starts off. Only SetAutoFire turns it on.
        AutoFire = false;

        DrawWepBar(WepStr);                 //Warn the player what weapon strength they are packing.
        DrawHyBar(HydriumWave);             //Let the player know how much hydrium they have collected.

        gameOver = false;                   //Let the player know the game is still in progress.
        LevelOver = false;                  //Let the player know the level is still in progress.
        restartMe = false;                  //Player is not allowed to restart the game.
        newHigh = false;                    //Player hasn't beat their best score.

        // Runs after the flags above so the game-over canvas is hidden before the spawn coroutine
        // starts.
        Restart();                          //Reset the playfield for a new game.

        isShield = 0;                       //No powers for the player, yet.
        isLeftDrone = 0;
        isRightDrone = 0;

        UpdateScore();                      //Show Score on HUD.
        UpdateWeapon();                     //Show Weapons on HUD.
        UpdateBonus();                      //SHow Bonus on HUD.
        UpdateMyWaveText(0);                //Show Wave on HUD.

        //Dynamically call up the correct game loop song, dependent upon our level progression.
        switch (MyScreenIndex)
        {
            case 3:
            default:
                MasterAudio.PlaySound("GameLoop1", 1f, null, 0.0f, null, false, false);
                break;
            case 4:
            case 9:
                MasterAudio.PlaySound("GameLoop2", 1f, null, 0.0f, null, false, false);
                break;
            case 5:
            case 10:
            case 21:
                MasterAudio.PlaySound("GameLoop3", 1f, null, 0.0f, null, false, false);
                break;
            case 7:
            case 12:
                MasterAudio.PlaySound("GameLoop4", 1f, null, 0.0f, null, false, false);
                break;
        }

        // Started last so every counter, HUD element and weapon value above is set before the
        // first wave reads them.
        StartCoroutine(SpawnWaves());       //Fire up the primary game loop.
    }

    void Update()
    {
        //Pause button, activated by 'p' on the keyboard or Start Button (XBox360/XInput) on a Controller.
        if ((!gameOver) && (!SlowTime))
        {
            // Pause input is ignored while slow motion runs, so Pause() never swaps the 0.3 scale
            // for 0 and back to 1 before ToggleTime ends the effect.
            if ((Input.GetButtonUp("PauseGame")) || (Input.GetButtonUp("Cancel")))
            {
                Pause();
            }
        }

        // The overlay only forces a pause while the game is running. Closing the overlay does not
        // resume play; the player resumes from the pause menu.
        if ((!GetPaused()) && (MySteamOverlay))
        {
            Pause();
        }

        // Time.time is scaled time, so these deadlines run slower while timeScale is 0.3 and stop
        // entirely while paused.
        if ((SlowTime) && (Time.time > myTimer))// SlowTime Effect.
        {
            ToggleTime();
        }

        // The first stage ends here and brings the scale back to 1. The longer myTimer stage then
        // ends through ToggleTime.
        if ((SlowTime2) && (Time.time > SlowTimer))
        {
            SlowTime2 = false;
            Time.timeScale = 1.0f;
        }

        if ((SmartBomb) && (Time.time > SmartTimer)) //When the player has finished using a Smart Bomb, mark this condition as such.
        {
            SmartBomb = false;
        }
    }

    /***********************************************Begin The Game************************************************************/
    IEnumerator SpawnWaves() //Begin The Game
    {
        // The delay lets the scene and HUD settle before the first dialogue or spawn.
        yield return new WaitForSeconds(3);

        // Arcade indexes 9 to 12 skip the briefing. Index 8 is the only arcade mission that still
        // shows one.
        switch (MyScreenIndex) //This is where we decide what dialogue occurs before the player begins a mission.
        {
            case 9:
            case 10:
            case 11:
            case 12:
                //Reading the mission at start is turned off in Arcade Mode to save time.
                break;
            case 3: //These two valued will be using the little landing bays, so there's a bunch of narration at the beginning.
                // While PlayMyMovie is true, GetMovie tells other scripts that the dialogue owns
                // the playfield.
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(8.0f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 4:
                //Seven Languages Spell Mission Start
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(9.5f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 5:
                //Precursors
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(10.0f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 6:
                //A Less Than Gentle Push
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(6.5f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 7:
                //Dreadnaught
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(8.0f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 8:
                //Waking the Giant
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(11.5f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            case 21:
                //Final Battle
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(9.5f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
            default:
                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                DrawVid(0); //Start Mission message displays first when also using the dialogue screen.
                yield return new WaitForSeconds(5.0f); //How long the player reads the mission briefing before the Manta Ship resumes control of its space.
                EndMessage();   //Dump the dialogue screen from the playfield.
                break;
        }

        // Set again after the switch because the arcade cases never set it.
        PlayMyMovie = false;  //Now, let the Manta Ship control its space.
        yield return new WaitForSeconds(1f);
        // Counts power-ups spawned this wave. It is compared with asteroidCount and reset to 0
        // after every wave.
        int powercounter = 0; //So we don't get more boosters than the player can use, turn off after the second booster spawns.
        bool spawnPirate = false;
        bool spawnPirate2 = false;
        bool spawnDouble = false;
        bool spawnTrip = false;
        bool spawnQuad = false;
        bool spawnFive = false;
        bool spawnAster = false;
        bool spawnHy = false;
        bool spawnHy2 = false;
        bool spawnHy3 = false;
        bool spawnShiney = false;
        bool showVid = false;
        // These two flags live for the whole coroutine, so each boss is instantiated once per run
        // even though wave 10 keeps looping.
        bool spawnBoss = false;
        bool spawnMini = false;

        // The outer loop runs one wave per pass. The inner loop keeps spawning until 10 hydrium
        // are held or the boss dies.
        while (!gameOver)
        {

            //Begin level loop
            while (HydriumWave < 10) //Without enough Hydrium collected, the level exit will not open.
            {
                switch (MyScreenIndex) //This is a total level design switch between two game type modes, Story and Arcade.
                {                      //Basically, each wave is split up between the two modes going through the levels.
                    case 7:
                    case 12:
                        //Dreadnaught: 
                        //Wave 1: Short corsairs, no boss, four stacks but not all visible initially.
                        //Wave 2: Mix corsairs and drones, split up with more space, no boss.
                        //Wave 3: Spaced out drones only, no boss.
                        //Wave 4: Longer drones only, no boss, five stacks.
                        //Wave 5: Spaced out drones only, show drone boss before wave it spawns with.
                        //Wave 6, Pirate only: Short corsairs then a mix, then repeat, mini boss.
                        //Wave 7, Drones Only: Short drones then a mix, then repeat.
                        //Wave 8, Pirates Only: Long corsairs then filled with nothing, then repeat.
                        //Wave 9, Drones Only: No interval between drone appearances.
                        //Wave 10, Boss: Dreadnaught.  Dreadnaught has two distinct levels, red then blue/green/red hybrid.

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        // In the Dreadnaught mission, hydrium stops during wave 6 until the mini
                        // boss dies and stops completely for the boss wave, so only the boss can
                        // end the level.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                spawnHy = true;
                                break;

                            case 6:
                                // Holding back hydrium while the mini boss lives keeps the wave
                                // from ending before it is beaten.
                                if (false == MiniDead)
                                {
                                    spawnHy = false;
                                }
                                else
                                {
                                    spawnHy = true;
                                }
                                break;

                            case 10:
                                spawnHy = false;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            // Everything spawns on the same line at a random x inside
                            // ±spawnValues.x.
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy2 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            default:
                                spawnHy2 = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy2 = false;
                                break;
                        }

                        if (spawnHy2) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy3 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            default:
                                spawnHy3 = true;
                                break;
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy3 = false;
                                break;
                        }

                        if (spawnHy3) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney7 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                                shiney7 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 6:
                                if (false == MiniDead)
                                {
                                    powercounter = 0;
                                    spawnShiney = false;
                                }
                                else
                                {
                                    shiney7 = power[Random.Range(0, power.Length)];
                                    spawnShiney = true;
                                }
                                break;
                            case 7:
                            case 8:
                            case 9:
                            default:
                                shiney7 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 10:
                                shiney7 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                powercounter = 0;
                                break;
                        }

                        // Allows asteroidCount + 1 power-ups per wave. For example, asteroidCount
                        // 2 permits three.
                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition1 = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney7, spawnPosition1, Quaternion.identity);
                            powercounter++;
                        }

                        spawnAster = false;
                        GameObject asteroid7 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                            case 6:
                                // Random.Range with ints excludes the upper bound, so (0, 10)
                                // picks indexes 0 to 9. The asteroids array must hold at least as
                                // many entries as every fixed bound used below.
                                asteroid7 = asteroids[Random.Range(0, 10)];
                                spawnAster = true;
                                break;
                            case 1:
                            case 7:
                            case 8:
                                asteroid7 = asteroids[Random.Range(0, 15)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 9:
                            case 10:
                                asteroid7 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            default:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid7, spawnPosition, spawnRotation);
                        }


                        spawnAster = false;
                        GameObject asteroid72 = asteroids[0];
                        switch (waveCounter) //This is the second of two asteroids that spawn in each wave.
                        {
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 10:
                                asteroid72 = asteroids[Random.Range(0, 10)];
                                spawnAster = true;
                                break;
                            case 7:
                            case 8:
                                asteroid72 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 9:
                                asteroid72 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 0:
                            case 1:
                            default:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the secdon of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid72, spawnPosition, spawnRotation);
                        }


                        spawnAster = false;
                        GameObject asteroid73 = asteroids[0];
                        // Every listed wave leaves this third spawn off.
                        switch (waveCounter) //Swith off the triple asteroids.
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the secdon of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid73, spawnPosition, spawnRotation);
                        }

                        GameObject corsair7 = pirates[0]; //They hurt.
                        spawnPirate = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                                spawnPirate = false;
                                break;
                            case 3:
                                corsair7 = pirates[Random.Range(0, 2)];
                                spawnPirate = true;
                                break;
                            case 4:
                            case 5:
                                corsair7 = pirates[Random.Range(0, 5)];
                                spawnPirate = true;
                                break;
                            case 6:
                                // The first pass of the mini-boss wave spawns it and clears
                                // MiniDead. Later passes send no pirates until MiniBoss() reports
                                // it dead.
                                if (false == spawnMini)
                                {
                                    MiniDead = false;
                                    Vector3 miniPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(miniBoss, miniPosition, miniBoss.transform.rotation);
                                    spawnMini = true;
                                    spawnPirate = false;
                                }
                                else if (false == MiniDead)
                                {
                                    spawnPirate = false;
                                }
                                else
                                {
                                    corsair7 = pirates[Random.Range(6, pirates.Length)];
                                    spawnPirate = true;
                                }
                                break;
                            case 7:
                                corsair7 = pirates[Random.Range(6, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 8:
                            case 9:
                                corsair7 = pirates[Random.Range(0, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 10:
                                // Only the first pass spawns the boss. BossDead is cleared at that
                                // point so a kill from an earlier wave cannot end this one.
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    Vector3 bossPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                }
                                spawnPirate = false;
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair7, spawnPosition, Quaternion.identity);
                        }

                        // A boss kill forces the hydrium count to 10 so the inner loop exits and
                        // the level-complete path runs.
                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }

                        break;

                    case 21:
                        //Final Battle:
                        //Wave 1: Short Corsairs, no boss, three stacks.
                        //Wave 2: Mix of Corsairs and Scorpions, split up with small amounts of space, no boss.
                        //Wave 3: Spaced out scorpions only, no boss.
                        //Wave 4: A pair of scorpions and then filled out with drones, six stacks, one boss.
                        //Wave 5: Spaced out scorpions only, show mini boss before wave it spawns.
                        //Wave 6, Pirate only: Long corsairs then spaced out, then repeat.
                        //Wave 7, Pirates Only: Long corsairs then filled with scorpion drones, then repeat, mini boss.
                        //Wave 8, Pirates Only: Long corsairs then filled with nothing, then repeat.
                        //Wave 9, Drones Only: No interval between drone appearances.
                        //Wave 10, Boss: Scorpion Queen.  Scorpion Queen gilters between two hues, red then green.

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                spawnHy = true;
                                break;

                            case 7:
                                if (false == MiniDead)
                                {
                                    spawnHy = false;
                                }
                                else
                                {
                                    spawnHy = true;
                                }
                                break;

                            case 10:
                                spawnHy = false;
                                break;

                            default:
                                spawnHy = true;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy2 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                spawnHy2 = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy2 = false;
                                break;

                            default:
                                spawnHy2 = true;
                                break;
                        }

                        if (spawnHy2) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy3 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                                spawnHy3 = true;
                                break;
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy3 = false;
                                break;

                            default:
                                spawnHy3 = true;
                                break;
                        }

                        if (spawnHy3) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney9 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                                shiney9 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 7:
                                if (false == MiniDead)
                                {
                                    spawnShiney = false;
                                }
                                else
                                {
                                    shiney9 = power[Random.Range(0, power.Length)];
                                    spawnShiney = true;
                                }
                                break;
                            case 8:
                            case 9:
                            default:
                                shiney9 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 10:
                                shiney9 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                powercounter = 0;
                                break;
                        }

                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney9, spawnPosition, Quaternion.identity);
                            powercounter++;
                        }

                        spawnAster = false;
                        GameObject asteroid9 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                                asteroid9 = asteroids[Random.Range(0, 19)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 6:
                                // (21, 30) picks indexes 21 to 29, so this mission needs at least
                                // 30 asteroid prefabs.
                                asteroid9 = asteroids[Random.Range(21, 30)];
                                spawnAster = true;
                                break;
                            case 7:
                                if (false == MiniDead)
                                {
                                    spawnAster = false;
                                }
                                else
                                {
                                    asteroid9 = asteroids[Random.Range(0, asteroids.Length)];
                                    spawnAster = true;
                                }
                                break;
                            case 8:
                            case 9:
                            case 10:
                            default:
                                asteroid9 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid9, spawnPosition, spawnRotation);
                        }

                        spawnAster = false;
                        GameObject asteroid903 = asteroids[0];
                        switch (waveCounter) //This is the second of two asteroids that spawn in each wave.
                        {
                            case 0:
                                break;
                            case 1:
                                asteroid903 = asteroids[Random.Range(0, 19)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 6:
                                asteroid903 = asteroids[Random.Range(21, 30)];
                                spawnAster = true;
                                break;
                            case 3:
                            case 4:
                            case 7:
                                break;
                            case 5:
                            case 8:
                            case 9:
                                asteroid903 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 10:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the second of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid903, spawnPosition, spawnRotation);
                        }


                        spawnAster = false;
                        GameObject asteroid904 = asteroids[0];
                        switch (waveCounter) //Swith off the triple asteroids.
                        {
                            case 0:
                                break;
                            case 1:
                            case 2:
                                asteroid904 = asteroids[Random.Range(11, 19)];
                                spawnAster = true;
                                break;
                            case 3:
                            case 4:
                            case 5:
                                break;
                            case 6:
                                asteroid904 = asteroids[Random.Range(21, 30)];
                                spawnAster = true;
                                break;
                            case 7:
                                break;
                            case 8:
                                break;
                            case 9:
                            case 10:
                                asteroid904 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the secdon of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid904, spawnPosition, spawnRotation);
                        }

                        spawnAster = false;
                        GameObject asteroid905 = asteroids[0];
                        switch (waveCounter) //Swith off the triple asteroids.
                        {
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                asteroid905 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 3:
                            case 4:
                                break;
                            case 5:
                                break;
                            case 6:
                                asteroid905 = asteroids[Random.Range(21, 30)];
                                spawnAster = true;
                                break;
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                break;
                        }

                        if (spawnAster) //This is the secdon of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid905, spawnPosition, spawnRotation);
                        }

                        GameObject corsair9 = pirates[0];
                        spawnPirate = false; //This set determines when and which pirates thrust themselves upon the player. :)
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                                spawnPirate = false;
                                break;
                            case 3:
                                corsair9 = pirates[Random.Range(0, 5)];
                                spawnPirate = true;
                                break;
                            case 4:
                            case 5:
                                // (7, Length) needs more than seven pirate prefabs, or
                                // Random.Range returns 7 and the index goes out of range.
                                corsair9 = pirates[Random.Range(7, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 6:
                                spawnPirate = false;
                                break;
                            case 7:
                                if (false == spawnMini)
                                {
                                    MiniDead = false;
                                    Vector3 miniPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(miniBoss, miniPosition, miniBoss.transform.rotation);
                                    spawnMini = true;
                                    spawnPirate = false;
                                }
                                else if (false == MiniDead)
                                {
                                    spawnPirate = false;
                                }
                                else
                                {
                                    corsair9 = pirates[Random.Range(0, pirates.Length)];
                                    spawnPirate = true;
                                }
                                break;
                            case 8:
                            case 9:
                                corsair9 = pirates[Random.Range(0, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 10:
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    Vector3 bossPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                }
                                spawnPirate = false;
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair9, spawnPosition, Quaternion.identity);
                        }

                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }

                        break;

                    case 5:
                    case 10:
                        //Precursors
                        //Wave 1: Short corsairs, no boss, five stacks.
                        //Wave 2: Mix corsairs and drones, split up with small amount of space, no boss.
                        //Wave 3: Precursors and Drones.
                        //Wave 4: Longer drones only, no boss, nine stacks.
                        //Wave 5: Short drones only, show precursor boss before wave it spawns.
                        //Wave 6, Pirates Only: Long corsairs then spaced out, then repeat.
                        //Wave 7, Drones Only: Short drones then a mix, then repeat.
                        //Wave 8, Drones Only: Long drones then a mix, then repeat.
                        //Wave 9, Drones Only: No interval between drone appearances.
                        //Wave 10, Boss: Precursors.

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                spawnHy = true;
                                break;

                            case 10:
                                spawnHy = false;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }


                        spawnHy3 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 6:
                            default:
                                spawnHy3 = true;
                                break;
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy3 = false;
                                break;
                        }

                        if (spawnHy3) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy2 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            default:
                                spawnHy2 = true;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy2 = false;
                                break;
                        }

                        if (spawnHy2) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney5 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                shiney5 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 10:
                                shiney5 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                powercounter = 0;
                                break;
                        }

                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition1 = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney5, spawnPosition1, Quaternion.identity);
                            powercounter++;
                        }

                        spawnAster = false;
                        GameObject asteroid5 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                                asteroid5 = asteroids[Random.Range(0, 5)];
                                spawnAster = true;
                                break;
                            case 1:
                                asteroid5 = asteroids[Random.Range(0, 7)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 5:
                            case 7:
                                asteroid5 = asteroids[Random.Range(0, 10)];
                                spawnAster = true;
                                break;
                            case 3:
                            case 10:
                                asteroid5 = asteroids[Random.Range(8, 14)];
                                spawnAster = true;
                                break;
                            default:
                                asteroid5 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid5, spawnPosition, spawnRotation);
                        }

                        spawnAster = false;
                        GameObject asteroid503 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                asteroid503 = asteroids[Random.Range(0, 10)];
                                spawnAster = true;
                                break;
                            case 3:
                                asteroid503 = asteroids[Random.Range(8, 14)];
                                spawnAster = true;
                                break;
                            case 4:
                            case 9:
                                asteroid503 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the second of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid503, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid505 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                asteroid505 = asteroids[Random.Range(0, 10)];
                                spawnAster = true;
                                break;
                            case 3:
                                asteroid505 = asteroids[Random.Range(8, 14)];
                                spawnAster = true;
                                break;
                            case 4:
                            case 9:
                                asteroid505 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                                spawnAster = false;
                                break;
                        }

                        if (spawnAster) //This is the secdon of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid505, spawnPosition, spawnRotation);
                        }

                        GameObject corsair5 = pirates[0];
                        spawnPirate = false; //This set determines when and which pirates thrust themselves upon the player. :)
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                spawnPirate = false;
                                break;
                            case 5:
                            case 6:
                                corsair5 = pirates[Random.Range(0, 5)];
                                spawnPirate = true;
                                break;
                            case 7:
                            case 8:
                                corsair5 = pirates[Random.Range(5, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 9:
                                corsair5 = pirates[Random.Range(0, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 10:
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    // The Leviathan HP is set before the boss object exists, so
                                    // its scripts read the full value when they start.
                                    SetLeviHP(14000);
                                    // This boss spawns off centre at x = 16, unlike the others at
                                    // x = 0.
                                    Vector3 bossPosition = new Vector3(16f, 0f, 19);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                    spawnPirate = false;
                                }
                                else
                                {
                                    int half = 0;
                                    // Values 0 to 4 are possible, so fewer than 2 gives a 2-in-5
                                    // (40 %) chance of an escort pirate on each pass once the boss
                                    // is out.
                                    half = Random.Range(0, 5);
                                    if (half < 2)
                                    {
                                        corsair5 = pirates[3];
                                        spawnPirate = true;
                                    }
                                    else
                                    {
                                        spawnPirate = false;
                                    }
                                }
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair5, spawnPosition, Quaternion.identity);
                        }

                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }

                        break;
                    case 6:
                    case 11:
                        //A Less Than Gentle Push
                        //Wave 1: Short corsairs, no boss, six stacks.
                        //Wave 2: Mix corsairs and drones, up close and personal, no boss.
                        //Wave 3: Drones Only: Long then short drones space apart, repeat, no boss.
                        //Wave 4: Filled in corsairs with drone support, seven stacks.
                        //Wave 5: Filled in drones with pirae support.
                        //Wave 6, Pirates Only: Short corsairs then filled with other short corsairs, then repeat.
                        //Wave 7, Pirates Only: Long corsairs then spaced out, then repeat.
                        //Wave 8, Pirates Only: Long corsairs then filled with nothing, then repeat.
                        //Wave 9, Drones Only: Long drones then a mix, then repeat.
                        //Wave 10, Boss: A Less Than Gentle Push.

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                spawnHy = true;
                                break;

                            case 10:
                                spawnHy = false;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy3 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 6:
                            default:
                                spawnHy3 = true;
                                break;
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy3 = false;
                                break;
                        }

                        if (spawnHy3) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy2 = false;
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            default:
                                spawnHy2 = true;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy2 = false;
                                break;
                        }

                        if (spawnHy2) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney6 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                shiney6 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 10:
                                spawnShiney = false;
                                break;
                        }

                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney6, spawnPosition, Quaternion.identity);
                            powercounter++;
                        }

                        GameObject asteroid6 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                                asteroid6 = asteroids[Random.Range(0, 8)];
                                spawnAster = true;
                                break;
                            case 1:
                                asteroid6 = asteroids[Random.Range(0, 14)];
                                spawnAster = true;
                                break;
                            case 2:
                                asteroid6 = asteroids[Random.Range(0, 17)];
                                spawnAster = true;
                                break;
                            case 4:
                            case 6:
                                asteroid6 = asteroids[Random.Range(0, 12)];
                                spawnAster = true;
                                break;
                            case 10:
                                spawnAster = false;
                                break;
                            default:
                                asteroid6 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid6, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid603 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                                asteroid603 = asteroids[Random.Range(0, 8)];
                                spawnAster = true;
                                break;
                            case 1:
                                asteroid603 = asteroids[Random.Range(0, 14)];
                                spawnAster = true;
                                break;
                            case 2:
                                asteroid603 = asteroids[Random.Range(0, 17)];
                                spawnAster = true;
                                break;
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                                spawnAster = false;
                                break;
                            default:
                                asteroid603 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the second of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid603, spawnPosition, spawnRotation);
                        }

                        GameObject corsair6 = pirates[0];
                        spawnPirate = false; //This set determines when and which pirates thrust themselves upon the player. :)
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                spawnPirate = false;
                                break;
                            case 4:
                            case 5:
                                corsair6 = pirates[Random.Range(0, 4)];
                                spawnPirate = true;
                                break;
                            case 6:
                            case 7:
                                corsair6 = pirates[Random.Range(5, 8)];
                                spawnPirate = true;
                                break;
                            case 8:
                            case 9:
                                corsair6 = pirates[Random.Range(0, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 10:
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    SetLeviHP(10000);
                                    // This boss spawns farther out (z = 21) than the other bosses
                                    // at z = 19.
                                    Vector3 bossPosition = new Vector3(0f, 0f, 21);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                }
                                spawnPirate = false;
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair6, spawnPosition, Quaternion.identity);
                        }

                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }

                        break;

                    case 4:
                    case 9:
                        //Seven Languages Spell

                        GameObject asteroid4 = asteroids[0];
                        switch (waveCounter) //This is the first of two asteroids that spawn in each wave.
                        {
                            case 0:
                                asteroid4 = asteroids[Random.Range(0, 4)];
                                spawnAster = true;
                                break;
                            case 1:
                                asteroid4 = asteroids[Random.Range(0, 11)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 3:
                            case 5:
                            case 7:
                                asteroid4 = asteroids[Random.Range(0, 15)];
                                spawnAster = true;
                                break;
                            case 10:
                                spawnAster = false;
                                break;
                            default:
                                asteroid4 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid4, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid401 = asteroids[0];
                        switch (waveCounter) //This is the first of two asteroids that spawn in each wave.
                        {
                            case 0:
                                asteroid401 = asteroids[Random.Range(0, 4)];
                                spawnDouble = true;
                                break;
                            case 1:
                                asteroid401 = asteroids[Random.Range(0, 11)];
                                spawnDouble = true;
                                break;
                            case 2:
                            case 3:
                                asteroid401 = asteroids[Random.Range(0, 15)];
                                spawnDouble = true;
                                break;
                            case 5:
                            case 7:
                            case 10:
                                spawnDouble = false;
                                break;
                            default:
                                asteroid401 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnDouble = true;
                                break;
                        }

                        if (spawnDouble) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid401, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid402 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                            case 9:
                                asteroid402 = asteroids[Random.Range(0, 4)];
                                spawnTrip = true;
                                break;
                            case 1:
                                asteroid402 = asteroids[Random.Range(0, 11)];
                                spawnTrip = true;
                                break;
                            case 2:
                            case 3:
                                asteroid402 = asteroids[Random.Range(0, 15)];
                                spawnTrip = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                                spawnTrip = false;
                                break;
                            default:
                                asteroid402 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnTrip = true;
                                break;
                        }

                        if (spawnTrip) //This is the double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid402, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid403 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                            case 9:
                                asteroid403 = asteroids[Random.Range(0, 4)];
                                spawnQuad = true;
                                break;
                            case 1:
                            case 4:
                                asteroid403 = asteroids[Random.Range(0, 11)];
                                spawnQuad = true;
                                break;
                            case 2:
                            case 3:
                                asteroid403 = asteroids[Random.Range(0, 15)];
                                spawnQuad = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 10:
                                spawnQuad = false;
                                break;
                            default:
                                asteroid403 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnQuad = true;
                                break;
                        }

                        if (spawnQuad) //This is the double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid403, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid404 = asteroids[0];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 10:
                                spawnFive = false;
                                break;
                            case 6:
                                asteroid404 = asteroids[Random.Range(0, 4)];
                                spawnFive = true;
                                break;
                            case 4:
                            case 9:
                                asteroid404 = asteroids[Random.Range(0, 11)];
                                spawnFive = true;
                                break;
                            case 2:
                                asteroid404 = asteroids[Random.Range(0, 15)];
                                spawnFive = true;
                                break;
                            default:
                                asteroid404 = asteroids[Random.Range(0, asteroids.Length)];
                                spawnFive = true;
                                break;
                        }

                        if (spawnFive) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid404, spawnPosition, spawnRotation);
                        }

                        GameObject corsair4 = pirates[0];
                        spawnPirate = false; //This set determines when and which pirates thrust themselves upon the player. :)
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            default:
                                spawnPirate = false;
                                break;
                            case 3:
                            case 4:
                                corsair4 = pirates[Random.Range(0, 2)];
                                spawnPirate = true;
                                break;
                            case 5:
                                corsair4 = pirates[3];
                                spawnPirate = true;
                                break;
                            case 6:
                                corsair4 = pirates[Random.Range(0, 4)];
                                spawnPirate = true;
                                break;
                            case 7:
                                corsair4 = pirates[5];
                                spawnPirate = true;
                                break;
                            case 8:
                                corsair4 = pirates[Random.Range(0, 6)];
                                spawnPirate = true;
                                break;
                            case 9:
                                corsair4 = pirates[Random.Range(0, pirates.Length)];
                                spawnPirate = true;
                                break;
                            case 10:
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    Vector3 bossPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                }
                                spawnPirate = false;
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair4, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney4 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                shiney4 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                            case 10:
                                spawnShiney = false;
                                break;
                        }

                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney4, spawnPosition, Quaternion.identity);
                            powercounter++;
                        }

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                spawnHy = true;
                                break;

                            case 10:
                                spawnHy = false;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }
                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }
                        break;

                    case 3:
                    case 8:
                        GameObject asteroid3 = asteroids[0];
                        switch (waveCounter) //This is the first of two asteroids that spawn in each wave.
                        {
                            case 0:
                                spawnAster = false;
                                break;
                            case 1:
                                asteroid3 = asteroids[Random.Range(0, 3)];
                                spawnAster = true;
                                break;
                            case 2:
                            case 4:
                            case 6:
                                asteroid3 = asteroids[Random.Range(0, 8)];
                                spawnAster = true;
                                break;
                            case 10:
                                spawnAster = false;
                                break;
                            default:
                                asteroid3 = asteroids[Random.Range(0, 11)];
                                spawnAster = true;
                                break;
                        }

                        if (spawnAster) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid3, spawnPosition, spawnRotation);
                        }

                        GameObject asteroid301 = asteroids[0];
                        switch (waveCounter) //This is the second of two asteroids that spawn in each wave.
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                                spawnDouble = false;
                                break;
                            case 8:
                            case 9:
                                asteroid301 = asteroids[Random.Range(0, 8)];
                                spawnDouble = true;
                                break;
                            case 10:
                            default:
                                spawnDouble = false;
                                break;
                        }

                        if (spawnDouble) //This is the first of double asteroid spawns
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Quaternion spawnRotation = Quaternion.identity;
                            Instantiate(asteroid301, spawnPosition, spawnRotation);
                        }

                        GameObject corsair3 = pirates[0];
                        spawnPirate = false; //This set determines when and which pirates thrust themselves upon the player. :)
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                spawnPirate = false;
                                break;
                            case 4:
                            case 5:
                                corsair3 = pirates[Random.Range(0, 2)];
                                spawnPirate = true;
                                break;
                            case 6:
                                corsair3 = pirates[Random.Range(0, 4)];
                                spawnPirate = true;
                                break;
                            case 7:
                                corsair3 = pirates[Random.Range(0, 8)];
                                spawnPirate = true;
                                break;
                            case 8:
                                corsair3 = pirates[Random.Range(0, 6)];
                                spawnPirate = true;
                                break;
                            case 9:
                                corsair3 = pirates[Random.Range(0, 8)];
                                spawnPirate = true;
                                break;
                            case 10:
                                if (false == spawnBoss)
                                {
                                    BossDead = false;
                                    Vector3 bossPosition = new Vector3(0f, 0f, 19);
                                    Instantiate(levelBoss, bossPosition, levelBoss.transform.rotation);
                                    spawnBoss = true;
                                }
                                spawnPirate = false;
                                break;
                        }

                        if (spawnPirate) //A counter to control when pirates spawn throughout the mission. Negates it in certains waves.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(corsair3, spawnPosition, Quaternion.identity);
                        }

                        spawnShiney = false;
                        GameObject shiney3 = power[Random.Range(0, power.Length)];
                        switch (waveCounter)
                        {
                            case 0:
                                spawnShiney = false;
                                break;
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                // Index (0, 15) needs at least 15 power-up prefabs.
                                shiney3 = power[Random.Range(0, 15)];
                                spawnShiney = true;
                                break;
                            case 10:
                                shiney3 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                powercounter = 0;
                                break;
                            default:
                                shiney3 = power[Random.Range(0, power.Length)];
                                spawnShiney = true;
                                break;
                        }

                        if ((spawnShiney) && (powercounter <= asteroidCount)) //Make sure a shield powerup lands in the range. If so add the counter.
                        {
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(shiney3, spawnPosition, Quaternion.identity);
                            powercounter++;
                        }

                        spawnHy = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            default:
                                spawnHy = true;
                                break;

                            case 10:
                                spawnHy = false;
                                break;
                        }

                        if (spawnHy) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        spawnHy2 = false; //Logic tree so we can control whether to continue to throw hydrium at the player or not.
                        switch (waveCounter)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            default:
                                spawnHy2 = true;
                                break;
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                                spawnHy2 = false;
                                break;
                        }

                        if (spawnHy2) //We don't always need hydrium over the course of a mission, cut it off when needed.
                        {
                            GameObject goal4 = hydrium[Random.Range(0, hydrium.Length)];
                            Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
                            Instantiate(goal4, spawnPosition, Quaternion.identity);
                        }

                        if ((waveCounter == 10) && (BossDead))
                        {
                            LevelOver = true;
                            HydriumWave = 10;
                        }

                        break;
                }

                yield return new WaitForSeconds(spawnWait); //spawnWait is a timer that controls how close or spaced objects will spawn. 

                // Stops spawning as soon as the game ends instead of waiting for hydrium.
                if (gameOver)
                {
                    break;
                }
            } //End level loop

            // Level Over Processed

            if (newHigh) //Have they beaten their best score?
            {
                // Twelve chimes 0.05 s apart, about 0.6 s in all, then the high-score voice.
                for (int cl0 = 1; cl0 < 13; cl0++) //Innitiate the "Mission Over, congratulations for time outside this battle" audio effect.
                {
                    MasterAudio.PlaySound("ClearLevel");
                    yield return new WaitForSeconds(0.05f);
                }
                yield return new WaitForSeconds(0.5f);
                Instantiate(newHighVoice, spawnValues, Quaternion.identity); //Also let the player know they beat their Best Score. Good job!
                HighScoreMenu.enabled = true;
                newHigh = false;
            }
            else //No? Just show them the generic mission complete, then show end of mission results.
            {
                for (int cl = 1; cl < 13; cl++) //Innitiate the "Mission Over, congratulations for time outside this battle" audio effect.
                {
                    MasterAudio.PlaySound("ClearLevel");
                    yield return new WaitForSeconds(0.05f);
                }
            }

            yield return new WaitForSeconds(3.5f);

            // After a game over the coroutine still reaches this point once. The checks here keep
            // it from showing wave or level results.
            if (!gameOver)
            {
                // LevelOver is set only by a boss kill. Otherwise the loop ended on 10 hydrium and
                // this is a normal wave clear.
                if (LevelOver) //This section clears the playfield and invokes Mission Results.
                {
                    //Achievement - Those Crazy Shotties - Destroy 1000 asteroids with a Blaster weapon in a single mission
                    if ((PlayerPrefs.GetInt("Ach08") <= 0) && (PlayerPrefs.GetInt("MyBlastCount") >= 1))
                    {
                        PlayerPrefs.SetInt("Ach08", 1);
                        int PlusExp7 = PlayerPrefs.GetInt("MyExp");
                        PlusExp7 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp7);
                        DrawAPanel(8);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }

                    //Achievement - Wielding Bombs - Destroy 1000 asteroids with a Cannon weapon in a single mission
                    if ((PlayerPrefs.GetInt("Ach10") <= 0) && (PlayerPrefs.GetInt("MyCanCount") >= 1))
                    {
                        PlayerPrefs.SetInt("Ach10", 1);
                        int PlusExp9 = PlayerPrefs.GetInt("MyExp");
                        PlusExp9 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp9);
                        DrawAPanel(10);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }

                    //Achievement - Picking Up Rocks - Destroy 1000 asteroids with a Missile weapon in a single mission
                    if ((PlayerPrefs.GetInt("Ach12") <= 0) && (PlayerPrefs.GetInt("MyMisCount") >= 1))
                    {
                        PlayerPrefs.SetInt("Ach12", 1);
                        int PlusExp11 = PlayerPrefs.GetInt("MyExp");
                        PlusExp11 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp11);
                        DrawAPanel(12);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }

                    switch (MyScreenIndex)
                    {
                        case 3:
                        default:
                            //Achievement - "Take A Seat" - Clear two levels on Story Mode without using Landing Bays.
                            if (PlayerPrefs.GetInt("Ach31") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach31", 1);
                                int PlusExp30 = PlayerPrefs.GetInt("MyExp");
                                PlusExp30 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp30);
                                DrawAPanel(31);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;

                        case 4:
                        case 9:
                            //Achievement - "Now This Is Romance" - Clear two levels on Story Mode without using Landing Bays.
                            if (PlayerPrefs.GetInt("Ach32") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach32", 1);
                                int PlusExp31 = PlayerPrefs.GetInt("MyExp");
                                PlusExp31 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp31);
                                DrawAPanel(32);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;

                        case 5:
                        case 10:
                            //Achievement - "Hitchhiker's Guide" - Clear two levels on Story Mode without using Landing Bays.
                            if (PlayerPrefs.GetInt("Ach33") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach33", 1);
                                int PlusExp32 = PlayerPrefs.GetInt("MyExp");
                                PlusExp32 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp32);
                                DrawAPanel(33);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;

                        case 6:
                        case 11:
                            //Achievement - "Cowards May Enter" - Clear two levels on Story Mode without using Landing Bays.
                            if (PlayerPrefs.GetInt("Ach34") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach34", 1);
                                int PlusExp33 = PlayerPrefs.GetInt("MyExp");
                                PlusExp33 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp33);
                                DrawAPanel(34);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;

                        case 7:
                        case 12:
                            //Achievement - "The Serious Business" - Clear two levels on Story Mode without using Landing Bays.
                            if (PlayerPrefs.GetInt("Ach35") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach35", 1);
                                int PlusExp34 = PlayerPrefs.GetInt("MyExp");
                                PlusExp34 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp34);
                                DrawAPanel(35);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;

                        case 21:
                            //Achievement - "Final Battle" - Somebody wanted more.
                            if (PlayerPrefs.GetInt("Ach36") <= 0)
                            {
                                PlayerPrefs.SetInt("Ach36", 1);
                                int PlusExp35 = PlayerPrefs.GetInt("MyExp");
                                PlusExp35 += 5;
                                ExpCounter(5);
                                PlayerPrefs.SetInt("MyExp", PlusExp35);
                                DrawAPanel(36);
                                MasterAudio.PlaySound("GoalVoice");
                                MasterAudio.PlaySound("GoalChime");
                            }
                            break;
                    }


                    // The boss music fades before the victory loop starts so the two never
                    // overlap.
                    MasterAudio.FadeOutAllOfSound("BossLoop", 0.6f); //Make sure the boss battle song is completely turned off or this will not work.
                    yield return new WaitForSeconds(0.5f);
                    MasterAudio.PlaySound("VictoryLoop"); //The player won their battle, so let them know they are safe for the moment.

                    DrawLevelText(); //Level Completed
                    yield return new WaitForSeconds(0.3f);
                    Boom(); //Clear playfield.
                    Instantiate(waveComplete, spawnValues, Quaternion.identity);
                }
                else //This part clears the playfield and invokes Wave Results
                {
                    // MyWaveCount is saved across sessions, so the 25, 50 and 150 wave
                    // achievements can build up over several games.
                    int Wexp = PlayerPrefs.GetInt("MyWaveCount");
                    Wexp++;
                    PlayerPrefs.SetInt("MyWaveCount", Wexp);
                    if ((PlayerPrefs.GetInt("Ach28") <= 0) && (PlayerPrefs.GetInt("MyWaveCount") >= 25))
                    {
                        PlayerPrefs.SetInt("Ach28", 1); //Achievement - Sentinels in Battle - Clear 25 waves.
                        int PlusExp23 = PlayerPrefs.GetInt("MyExp");
                        PlusExp23 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp23);
                        DrawAPanel(28);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }
                    if ((PlayerPrefs.GetInt("Ach29") <= 0) && (PlayerPrefs.GetInt("MyWaveCount") >= 50))
                    {
                        PlayerPrefs.SetInt("Ach29", 1); //Achievement - Guard The Earth - Clear 50 waves.
                        int PlusExp24 = PlayerPrefs.GetInt("MyExp");
                        PlusExp24 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp24);
                        DrawAPanel(29);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }
                    if ((PlayerPrefs.GetInt("Ach30") <= 0) && (PlayerPrefs.GetInt("MyWaveCount") >= 150))
                    {
                        PlayerPrefs.SetInt("Ach30", 1); //Achievement - Zero The Sub-orbitals - Clear 150 waves.
                        int PlusExp25 = PlayerPrefs.GetInt("MyExp");
                        PlusExp25 += 5;
                        ExpCounter(5);
                        PlayerPrefs.SetInt("MyExp", PlusExp25);
                        DrawAPanel(30);
                        MasterAudio.PlaySound("GoalVoice");
                        MasterAudio.PlaySound("GoalChime");
                    }

                    DrawWaveText(); //Wave Completed
                    Boom(); //Clear Playfield.
                    yield return new WaitForSeconds(0.3f);
                    MasterAudio.PlaySound("Wave");
                    yield return new WaitForSeconds(0.7f);
                    MasterAudio.PlaySound("Complete");
                }
            }

            yield return new WaitForSeconds(2f);

            // The first switch plays the intercom, the second draws the window and the third holds
            // it on screen. The same waveCounter cases must appear in all three, or a window shows
            // without its cue or hold.
            if (!gameOver) //Prepare dialogue windows for next series of waves.
            {
                switch (MyScreenIndex) //Sets up the dialogue windows as represented in the landing bay.
                {
                    case 3:
                        //Dialogue Section, Day One.
                        switch (waveCounter)
                        {
                            case 0: //Routers.
                            case 1: //Lightbox Doors.
                            case 3: //Personable Profiles.
                            case 5: //Remote Connect.
                            case 7: //Tutorials.
                            case 10: //Personable Profiles wrap up.
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    case 4:
                        //Dialogue Section, Day Two.
                        switch (waveCounter)
                        {
                            case 0: //Objects
                            case 2: //Physical Connection
                            case 4: //Tethers
                            case 6: //Wrap-up
                            case 9: //Wrap-up
                            case 10: //Human Evolution
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    case 5:
                        //Dialogue Section, Day Three.
                        switch (waveCounter)
                        {
                            case 0: //Designation
                            case 1: //Imaginations
                            case 2: //Secrets
                            case 4: //Signal
                            case 6: //Magnifying
                            case 9: //Collected knowledge
                            case 10: //The Power of the Glyph
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    case 6:
                        //Dialogue Section, Day Four.
                        switch (waveCounter)
                        {
                            case 0: //Better Than a Compass
                            case 1: //The Meek
                            case 3: //Visitors
                            case 5: //Telepresence
                            case 7: //The Right Tool
                            case 9: //The Cake Is A Lie
                            case 10: //Lone Glyph
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    case 7:
                        //Dialogue Section, Day Five.
                        switch (waveCounter)
                        {
                            case 0: //Ethics
                            case 2: //Transportation
                            case 5: //Finding the Door
                            case 6: //Contemplating Existence
                            case 7: //Tug-O-War
                            case 9: //Force
                            case 10: //Kreaett
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    case 21:
                        //Begin Dialogue Section, Final Battle Day
                        switch (waveCounter)
                        {
                            // Wave 5 of the final battle has no dialogue. Every other wave,
                            // including ones without a window, plays the intercom.
                            case 5: //The Old Door
                                break;

                            default:
                                PlayMyMovie = true;      //This controls whether the dialogue screen takes over the display or not.
                                MasterAudio.PlaySound("Intercom", 1f, null, 0.0f, null, false, false);
                                yield return new WaitForSeconds(0.5f); //Wait for intercom warning to play.
                                break;
                        }
                        break;

                    default:
                        //Do nothing
                        break;
                }
                switch (MyScreenIndex) //Loads the next battle dialogue window for said mission.
                {
                    case 3:
                        //Dialogue Section, Day One.
                        switch (waveCounter)
                        {
                            case 0:  //Routers.
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 1: //Lightbox Doors.
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 3: //Personable Profiles.
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 5: //Remote Connect.
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 7: //Tutorials.
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 10: //Personable Profiles wrap up.
                                DrawVid(6);
                                showVid = true;
                                break;

                            default: //Do nothing.
                                showVid = false;
                                break;
                        }
                        break;

                    case 4:
                        //Dialogue Section, Day Two.
                        switch (waveCounter)
                        {
                            case 0: //Objects
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 2: //Physical Connection
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 4: //Tethers
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 6: //Wrap-up
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 9: //Wrap-up
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 10: //Human Evolution
                                DrawVid(6);
                                showVid = true;
                                break;

                            default:
                                showVid = false; //Do nothing.
                                break;
                        }
                        break;

                    case 5:
                        //Dialogue Section, Day Three.
                        switch (waveCounter)
                        {
                            case 0: //Designation
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 1: //Imaginations
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 2: //Secrets
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 4: //Signal
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 6: //Magnifying
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 9: //Collected knowledge
                                DrawVid(6);
                                showVid = true;
                                break;

                            case 10: //The Power of the Glyph
                                DrawVid(7);
                                showVid = true;
                                break;

                            default: //Do nothing
                                showVid = false;
                                break;
                        }
                        break;

                    case 6:
                        //Dialogue Section, Day Four.
                        switch (waveCounter)
                        {
                            case 0: //Better Than a Compass
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 1: //The Meek
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 3: //Visitors
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 5: //Telepresence
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 7: //The Right Tool
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 9: //The Cake Is A Lie
                                DrawVid(6);
                                showVid = true;
                                break;

                            case 10: //The Lone Glyph
                                DrawVid(7);
                                showVid = true;
                                break;

                            default: //Do nothing
                                showVid = false;
                                break;
                        }
                        break;

                    case 7:
                        //Dialogue Section, Day Five.
                        switch (waveCounter)
                        {
                            case 0: //Ethics
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 2: //Transportation
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 5: //Finding The Door
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 6: //Contemplating Existence
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 7: //Tug-O-War
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 9: //Force
                                DrawVid(6);
                                showVid = true;
                                break;

                            case 10: //The Lone Glyph
                                DrawVid(7);
                                showVid = true;
                                break;

                            default: //Do nothing
                                showVid = false;
                                break;
                        }
                        break;

                    case 21:
                        //Begin Dialogue Section, Final Battle Day
                        switch (waveCounter)
                        {
                            case 0: //Another Time, Another Place
                                DrawVid(1);
                                showVid = true;
                                break;

                            case 1: //A Womanly Thing
                                DrawVid(2);
                                showVid = true;
                                break;

                            case 2: //The Black Notebook
                                DrawVid(3);
                                showVid = true;
                                break;

                            case 3: //Big Brother
                                DrawVid(4);
                                showVid = true;
                                break;

                            case 4: //Big Deal
                                DrawVid(5);
                                showVid = true;
                                break;

                            case 6: //Cornerstone
                                DrawVid(6);
                                showVid = true;
                                break;

                            case 7: //Unstuck
                                DrawVid(7);
                                showVid = true;
                                break;

                            case 8: //Me, Eventually
                                DrawVid(8);
                                showVid = true;
                                break;

                            case 9: //The Falling
                                DrawVid(9);
                                showVid = true;
                                break;

                            case 10: //Party
                                DrawVid(10);
                                showVid = true;
                                break;

                            default: //Do nothing
                                showVid = false;
                                break;
                        }
                        break;

                    default:
                        break;
                }

                switch (MyScreenIndex) //Looking at the TV Screen the dialogue window is resting upon, this timer decides how long to wait before exiting the dialogue window to continue battle.
                {
                    case 3:
                        switch (waveCounter)
                        {
                            case 0: //Routers.
                            case 1: //Lightbox Doors.
                            case 5: //Remote Connect.
                            case 7: //Tutorials.
                            case 10: //Personable Profiles wrap up.
                                yield return new WaitForSeconds(3);
                                break;

                            case 3: //Personable Profiles.
                                yield return new WaitForSeconds(1.1f);
                                break;
                        }
                        break;

                    case 4:
                        //Dialogue Section, Day Two.
                        switch (waveCounter)
                        {
                            case 0: //Objects
                            case 2: //Physical Connection
                            case 9: //Wrap-up
                            case 10: //The Human Evolution
                                yield return new WaitForSeconds(3);
                                break;

                            case 4: //Tethers
                                yield return new WaitForSeconds(4.5f);
                                break;

                            case 6: //Wrap-up
                                yield return new WaitForSeconds(5.5f);
                                break;
                        }
                        break;

                    case 5:
                        //Dialogue Section, Day Three.
                        switch (waveCounter)
                        {
                            case 0: //Designation
                            case 1: //Imaginations
                            case 10: //The Power of the Glyph
                                yield return new WaitForSeconds(2.5f);
                                break;

                            case 4: //Signal
                                yield return new WaitForSeconds(2f);
                                break;

                            case 2: //Secrets
                            case 9: //Collected knowledge
                                yield return new WaitForSeconds(1.5f);
                                break;

                            case 6: //Magnifying
                                yield return new WaitForSeconds(0.1f);
                                break;
                        }
                        break;

                    case 6:
                        //Dialogue Section, Day Four.
                        switch (waveCounter)
                        {
                            case 0: //Better Than a Compass
                            case 1: //The Meek
                            case 5: //Telepresence
                                yield return new WaitForSeconds(2.5f);
                                break;

                            case 3: //Visitors
                            case 10: //Lone Glyph
                                yield return new WaitForSeconds(3.5f);
                                break;

                            case 7: //The Right Tool
                                yield return new WaitForSeconds(4.5f);
                                break;

                            case 9: //The Cake Is A Lie
                                yield return new WaitForSeconds(5.5f);
                                break;
                        }
                        break;

                    case 7:
                        //Dialogue Section, Day Five.
                        switch (waveCounter)
                        {
                            case 0: //Ethics
                                yield return new WaitForSeconds(4f);
                                break;

                            case 2: //Transportation
                                yield return new WaitForSeconds(1f);
                                break;

                            case 5: //Finding the Door
                                yield return new WaitForSeconds(3f);
                                break;

                            case 6: //Contemplating Existence
                                yield return new WaitForSeconds(0.01f);
                                break;

                            case 7: //Tug-O-War
                                yield return new WaitForSeconds(3f);
                                break;

                            case 9: //Force
                                yield return new WaitForSeconds(0.01f);
                                break;

                            case 10: //Kreaett
                                yield return new WaitForSeconds(4f);
                                break;
                        }
                        break;

                    case 21:
                        //Begin Dialogue Section, Final Battle Day
                        switch (waveCounter)
                        {
                            case 0: //Another Time, Another Place
                                yield return new WaitForSeconds(3f);
                                break;

                            case 1: //A Womanly Thing
                            case 2: //The Black Notebook
                            case 3: //Big Brother
                            case 4: //Big Deal
                                yield return new WaitForSeconds(0.5f);
                                break;

                            case 6: //Cornerstone
                                yield return new WaitForSeconds(0.5f);
                                break;

                            case 7: //Unstuck
                                yield return new WaitForSeconds(2.5f);
                                break;

                            case 8: //Me, Eventually
                                yield return new WaitForSeconds(0.1f);
                                break;

                            case 9: //The Falling
                                yield return new WaitForSeconds(2f);
                                break;

                            case 10: //Party
                                yield return new WaitForSeconds(1.5f);
                                break;
                        }
                        break;
                }


            }


            yield return new WaitForSeconds(3f);

            // The boss music is swapped in during the pause after wave 9, so the boss wave starts
            // with it already playing.
            if ((waveCounter == 9) && (!gameOver)) //If we are in last wave before the boss battle, switch the game background music.
            {
                switch (MyScreenIndex)
                {
                    case 4:
                    case 9:
                        MasterAudio.FadeOutAllOfSound("GameLoop2", 0.6f);
                        break;
                    case 5:
                    case 10:
                    case 21:
                        MasterAudio.FadeOutAllOfSound("GameLoop3", 0.6f);
                        break;
                    case 7:
                    case 12:
                        MasterAudio.FadeOutAllOfSound("GameLoop4", 0.6f);
                        break;
                    default:
                        MasterAudio.FadeOutAllOfSound("GameLoop1", 0.6f);
                        break;
                }
                Boom();
                yield return new WaitForSeconds(0.5f);
                MasterAudio.PlaySound("BossLoop");
            }

            yield return new WaitForSeconds(2f);

            // Finishing wave 10 saves the score and leaves the scene, so nothing below runs for
            // that wave.
            if ((waveCounter == 10) && (!gameOver)) //End The Game - If we are in the final wave, determine whether the player beat their best score and load the next game if so.
            {
                yield return new WaitForSeconds(3f);
                PlayerPrefs.SetInt("MyCurrentScore", myScore);
                switch (MyScreenIndex)
                {
                    case 3:
                    default:
                        SceneManager.LoadScene(14);
                        break;
                    case 7:
                        // Story and final-battle ends keep the best score before loading the
                        // results scene. Index 3 to 6 and the arcade missions other than 12 load
                        // scene 14 without updating it.
                        if (PlayerPrefs.GetInt("MyBestHighScore") < myScore)//Achievement - "5 Level Manaballer - Get a new high score on story mode.
                        {
                            PlayerPrefs.SetInt("MyBestHighScore", myScore);
                        }
                        SceneManager.LoadScene(23);
                        break;
                    case 12:
                        if (PlayerPrefs.GetInt("MyBestHighScore") < myScore) //Achievement - "5 Level Bomber - Get a new high score on arcade mode.
                        {
                            PlayerPrefs.SetInt("MyBestHighScore", myScore);
                        }
                        SceneManager.LoadScene(23);
                        break;
                    case 21:
                        if (PlayerPrefs.GetInt("MyBestHighScore") < myScore) //Achievement - "Final Raiders - Get a new high score on final battle mode.
                        {
                            PlayerPrefs.SetInt("MyBestHighScore", myScore);
                        }
                        SceneManager.LoadScene(24);
                        break;
                }
            }

            yield return new WaitForSeconds(1f);
           
            // The dialogue window closes only after the waits above, so it stays up between waves.
            if (showVid)
            {
                 EndMessage();
                 showVid = false;
            }
         
            PlayMyMovie = false;
            yield return new WaitForSeconds(1f);
            switch (MyScreenIndex)
            {
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    // Hydrium restarts each wave from the saved carry-over, not from what was
                    // collected. The next wave again needs 10.
                    HydriumWave = PlayerPrefs.GetInt("ArcadeHydrium");
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                default:
                    HydriumWave = PlayerPrefs.GetInt("StoryHydrium");
                    break;
            }
            // The old bar is removed before redrawing, otherwise two bars would stack on the
            // canvas.
            Destroy(GameObject.FindWithTag("HyBar"));
            DrawHyBar(HydriumWave);

            // Raised only after the dialogue switches, which read the just-finished wave's number.
            waveCounter += 1; //Next level's counter
            powercounter = 0; //Allow the player to carry a second powerup, defaulted off.
            if (!gameOver) //Update the wave text, unless the game is over.
            {
                UpdateMyWaveText(waveCounter);
            }
        }
    }

    /***********************************************Power Ups - Smart Bomb, Hydrium******************************************/

    public void GotHydrium() //Dock Player Fuel Points, then trigger a level exit animation.
    {
        // Held at 10, the value that ends the inner level loop.
        if (HydriumWave < 10) HydriumWave++;
        // The old bar is destroyed before a new one is drawn, so only one "HyBar" exists at a
        // time.
        Destroy(GameObject.FindWithTag("HyBar"));
        DrawHyBar(HydriumWave);

        //Increment Hydrium Counter additional.
        int PlusNRG = PlayerPrefs.GetInt("MyEnergyCount");
        PlusNRG += 1;
        PlayerPrefs.SetInt("MyEnergyCount", PlusNRG);

        //Achievement - "What A Rush! - Collect 100 Hydrium in a single game.
        if ((PlayerPrefs.GetInt("Ach01") <= 0) && (PlayerPrefs.GetInt("MyEnergyCount") >= 100))
        {
            PlayerPrefs.SetInt("Ach01", 1);
            int PlusExp = PlayerPrefs.GetInt("MyExp");
            PlusExp += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp);
            DrawAPanel(1);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        //Achievement - "Gluttony Of Power - Collect 500 Hydrium in a single game.
        if ((PlayerPrefs.GetInt("Ach02") <= 0) && (PlayerPrefs.GetInt("MyEnergyCount") >= 500))
        {
            PlayerPrefs.SetInt("Ach02", 1);
            int PlusExp2 = PlayerPrefs.GetInt("MyExp");
            PlusExp2 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp2);
            DrawAPanel(2);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        //Achievement - "Burn Baby Burn - Collect 1500 Hydrium in a single game.
        if ((PlayerPrefs.GetInt("Ach03") <= 0) && (PlayerPrefs.GetInt("MyEnergyCount") >= 1500))
        {
            PlayerPrefs.SetInt("Ach03", 1);
            int PlusExp3 = PlayerPrefs.GetInt("MyExp");
            PlusExp3 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp3);
            DrawAPanel(3);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    /************************************Main Menu Navigation**********************************************/

    public void ReturnMainMenu() //Let the player return to the main menu. Note: no individual stats are currently saved, game has to be completed from scratch.
    {
        // Time.timeScale is global and outlives the scene load, so a paused game has to be
        // unfrozen first, or the menu scene would open with time stopped.
        if (isPaused) Time.timeScale = Time.timeScale == 0 ? 1 : 0;
        SceneManager.LoadScene(2);
    }

    public void RetryThisLevel()
    {
        PlayerPrefs.SetInt("MyCurrentScore", 0);
        // Reloads by name so the same mission restarts, with the score cleared first.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Pause() //This will pause all animations and effects mid cycle, resume when pause is toggled again.
    {
        Cursor.visible = !Cursor.visible;
        PauseMenu.enabled = !PauseMenu.enabled;
        isPaused = !isPaused;
        // Flips between 0 and 1 only, so a pause taken while time is slowed to 0.3 resumes at 1,
        // not at 0.3.
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
    }

    public void ReturnToGame() //If the player toggled pause by accident they don't have to wait to resume gameplay.
    {
        Pause();
    }

    /*************************************Score, Wave, and Bonus Handlers*********************************/

    public void AddScore(int Value) //Every time the player blows up something, this will push the player's score higher.
    {
        // Zero or negative bonus adds the raw value. Only a positive bonus scales it.
        if (TrueBonus <= 0f)
        {
            myScore += Value;
        }
        else if (TrueBonus > 0f)
        {
            // The multiplier is 1 plus the accumulated fraction, and the cast truncates. A
            // 100-point kill with TrueBonus 0.5 gives 150, and with 0.33 gives 133. With TrueBonus
            // capped at 3, at most four times the value is added.
            float dub = 1f + TrueBonus;
            Value = (int)(Value * dub);
            myScore += Value;
        }

        if ((PlayerPrefs.GetInt("Ach20") <= 0) && (myScore >= 400000))//Achievement - “400,000 is the new 1,000,000” Get a solo score of 400,000
        {
            PlayerPrefs.SetInt("Ach20", 1);
            int PlusExp17 = PlayerPrefs.GetInt("MyExp");
            PlusExp17 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp17);
            DrawAPanel(20);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        UpdateScore();
    }

    public void AddBonus(int NewBonus, float NewTrueBonus)
    {
        TrueBonus += NewTrueBonus;
        // Caps the fractional multiplier at 3 (+300 %). DisplayBonus is capped at 300 separately,
        // so the two values must be passed in matching units.
        if (TrueBonus > 3f)
        {
            TrueBonus = 3f;
        }

        DisplayBonus += NewBonus;
        if (DisplayBonus > 300)
        {
            DisplayBonus = 300;
        }
        if ((PlayerPrefs.GetInt("Ach19") <= 0) && (DisplayBonus >= 300))//Achievement - "Three Time Winner" - Starting a game with a 300% score bonus.
        {
            PlayerPrefs.SetInt("Ach19", 1);
            int PlusExp16 = PlayerPrefs.GetInt("MyExp");
            PlusExp16 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp16);
            DrawAPanel(19);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        UpdateBonus();
    }

    public void ExpCounter(int Push) //This is used when a character is alotted an experience level.
    {
        // MyExpCount is the running total that feeds the 100-level achievement. MyExp is raised
        // separately by each caller.
        int PlusPush = PlayerPrefs.GetInt("MyExpCount");
        PlusPush += Push;
        PlayerPrefs.SetInt("MyExpCount", PlusPush);

        if ((PlayerPrefs.GetInt("Ach27") <= 0) && (PlayerPrefs.GetInt("MyExpCount") >= 100)) //Achievement - "100 Level All Star" Gain 100 total experience levels.
        {
            // ExpCounter is not called here because that would recurse into this same check. MyExp
            // is raised directly instead.
            PlayerPrefs.SetInt("Ach27", 1);
            int PlusExp = PlayerPrefs.GetInt("MyExp");
            PlusExp += 5;
            PlayerPrefs.SetInt("MyExp", PlusExp);
            DrawAPanel(27);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void Friends() //This lets the player know which of their friends played Manta Force on Steam.
    {
        if (PlayerPrefs.GetInt("Ach16") <= 0)
        {
            PlayerPrefs.SetInt("Ach16", 1);
            int PlusExp15 = PlayerPrefs.GetInt("MyExp");
            PlusExp15 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp15);
            DrawAPanel(16);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void SmartCounter() //This will count how many times the player has used a Smart bomb.
    {
        if (PlayerPrefs.GetInt("Ach17") <= 0)//Achievement - "Determined Tally Keeper" - We're going to use a lot of smartbombs.
        {
            PlayerPrefs.SetInt("Ach17", 1);
            int PlusExp15 = PlayerPrefs.GetInt("MyExp");
            PlusExp15 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp15);
            DrawAPanel(17);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        int PlusSmart = PlayerPrefs.GetInt("MySmartCount");
        PlusSmart += 1;
        PlayerPrefs.SetInt("MySmartCount", PlusSmart);
        if ((PlayerPrefs.GetInt("Ach18") <= 0) && (PlayerPrefs.GetInt("MySmartCount") >= 12))//Achievement - "WipeOut" - Clear a level using nothing but smart bombs.
        {
            PlayerPrefs.SetInt("Ach18", 1);
            int PlusExp16 = PlayerPrefs.GetInt("MyExp");
            PlusExp16 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp16);
            DrawAPanel(18);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void SheCounter() //This will count how many times the player's shield has blocked something.
    {
        if (PlayerPrefs.GetInt("Ach13") <= 0)
        {
            PlayerPrefs.SetInt("Ach13", 1);
            int PlusExp16 = PlayerPrefs.GetInt("MyExp");
            PlusExp16 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp16);
            DrawAPanel(13);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        int PlusShe = PlayerPrefs.GetInt("MySheCount");
        PlusShe += 1;
        PlayerPrefs.SetInt("MySheCount", PlusShe);
        if ((PlayerPrefs.GetInt("Ach14") <= 0) && (PlayerPrefs.GetInt("MySheCount") >= 25))
        {
            PlayerPrefs.SetInt("Ach14", 1);
            int PlusExp17 = PlayerPrefs.GetInt("MyExp");
            PlusExp17 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp17);
            DrawAPanel(14);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    /*************************************Power Up Handlers*********************************/

    public void GotWeapon(int WepValue, int NewStr) //Player Weapon Power up changes occur here. Can have a weapon strength of one thru ten.
    {
        // Only the strength for the chosen weapon is replaced. The other two keep their last
        // values.
        myWeapon = WepValue;
        switch (WepValue)
        {
            case 1:
            default:
                BlsStr = NewStr;
                WepStr = BlsStr;
                // Clearing the other two weapons' flags leaves only the current weapon eligible
                // for its end-of-mission achievement.
                PlayerPrefs.SetInt("MyCanCount", 0);
                PlayerPrefs.SetInt("MyMisCount", 0);
                if ((PlayerPrefs.GetInt("Ach07") <= 0) && (BlsStr >= 10))
                {
                    PlayerPrefs.SetInt("Ach07", 1);
                    int PlusExp6 = PlayerPrefs.GetInt("MyExp");
                    PlusExp6 += 5;
                    ExpCounter(5);
                    PlayerPrefs.SetInt("MyExp", PlusExp6);
                    DrawAPanel(7);
                    MasterAudio.PlaySound("GoalVoice");
                    MasterAudio.PlaySound("GoalChime");
                }
                break;
            case 2:
                CanStr = NewStr;
                WepStr = CanStr;
                PlayerPrefs.SetInt("MyBlastCount", 0);
                PlayerPrefs.SetInt("MyMisCount", 0);
                if ((PlayerPrefs.GetInt("Ach09") <= 0) && (CanStr >= 10))
                {
                    PlayerPrefs.SetInt("Ach09", 1);
                    int PlusExp8 = PlayerPrefs.GetInt("MyExp");
                    PlusExp8 += 5;
                    ExpCounter(5);
                    PlayerPrefs.SetInt("MyExp", PlusExp8);
                    DrawAPanel(9);
                    MasterAudio.PlaySound("GoalVoice");
                    MasterAudio.PlaySound("GoalChime");
                }
                break;
            case 3:
                MisStr = NewStr;
                WepStr = MisStr;
                PlayerPrefs.SetInt("MyBlastCount", 0);
                PlayerPrefs.SetInt("MyCanCount", 0);
                if ((PlayerPrefs.GetInt("Ach11") <= 0) && (MisStr >= 10))
                {
                    PlayerPrefs.SetInt("Ach11", 1);
                    int PlusExp10 = PlayerPrefs.GetInt("MyExp");
                    PlusExp10 += 5;
                    ExpCounter(5);
                    PlayerPrefs.SetInt("MyExp", PlusExp10);
                    DrawAPanel(11);
                    MasterAudio.PlaySound("GoalVoice");
                    MasterAudio.PlaySound("GoalChime");
                }
                break;
        }

        UpdateWeapon();
        // The previous weapon bar is destroyed first. Start draws the first bar without a destroy
        // because none exists yet.
        Destroy(GameObject.FindWithTag("WepBar"));
        DrawWepBar(WepStr);
    }

    public int GetMyWeapon()
    {
        return myWeapon;
    }

    public void SetFireRate(float Rate) //After weapon change, weapons cycle at a different rate. Cannon is slower than blaster.
    {
        fireRate = Rate;
    }

    public float GetFireRate()
    {
        return fireRate;
    }

    public void SetIsShield(int SheValue) //Powered up to take an extra hit with out losing a life.
    {
        isShield = SheValue;
    }

    public int GetIsShield()
    {
        return isShield;
    }

    public void SetIsLeftDrone(int DroneValue) //How many drones are flying escort.
    {
        isLeftDrone = DroneValue;
    }

    public int GetIsLeftDrone()
    {
        return isLeftDrone;
    }

    public void SetIsRightDrone(int DroneValue)
    {
        isRightDrone = DroneValue;
    }

    public void SetAutoFire(bool Setting) //Primarily used in tutorial mode, autofire makes it easer to learn to target while flying.
    {
        AutoFire = Setting;
    }

    public bool GetAutoFire()
    {
        return AutoFire;
    }

    public bool GetGameOver()
    {
        return gameOver;
    }

    public int GetIsRightDrone()
    {
        return isRightDrone;
    }

    /********************************************************Heads Up Display Handlers*********************************************/
    public void DrawVid(int thisVid) //Display story mode dialog prefabs.
    {
        // Dialogue prefabs are parented to whichever object is named "Canvas". worldPositionStays
        // is false so the prefab keeps its own layout under that canvas.
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform MovieSlide = Instantiate(DialogBox[thisVid], DialogBox[thisVid].transform.position, DialogBox[thisVid].transform.rotation) as RectTransform;
        MovieSlide.transform.SetParent(canvas2.transform, false);
    }

    public void EndMessage() //Remove story mode dialogue window from playfield.
    {
        // Removes only the first object tagged "Movie". Each DrawVid must be paired with one
        // EndMessage, or windows pile up.
        GameObject OldMovie = GameObject.FindWithTag("Movie");
        Destroy(OldMovie);
    }

    public void DrawHyBar(int myIndex) //Which Hydrium Bar is displayed so the player knows how many Hydriums they have left as mission progresses.
    {
        // Clamps to 0..10, so HydBar needs 11 entries, one per collected count including none.
        if (myIndex > 10)
        {
            myIndex = 10;
        }
        if (myIndex < 0)
        {
            myIndex = 0;
        }
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform Hybar = Instantiate(HydBar[myIndex], HydBar[myIndex].transform.position, HydBar[myIndex].transform.rotation) as RectTransform;
        Hybar.transform.SetParent(canvas2.transform, false);
    }

    public void DrawWepBar(int myIndex) //Which weapon the player is carrying
    {
        // Same 0..10 clamp as the hydrium bar, so WeapBar needs 11 entries indexed by weapon
        // strength.
        if (myIndex > 10)
        {
            myIndex = 10;
        }
        if (myIndex < 0)
        {
            myIndex = 0;
        }
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform Wepbar = Instantiate(WeapBar[myIndex], WeapBar[myIndex].transform.position, WeapBar[myIndex].transform.rotation) as RectTransform;
        Wepbar.transform.SetParent(canvas2.transform, false);
    }

    public void DrawWaveText() //Markers to let the player know they survived a wave of attacks.
    {
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform Wave = Instantiate(SlideText[0], SlideText[0].transform.position, SlideText[0].transform.rotation) as RectTransform;
        Wave.transform.SetParent(canvas2.transform, false);
    }

    public void DrawLevelText() //Markers to let the player know they survived a boss battle or whole story mode mission.
    {
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform Wave = Instantiate(SlideText[1], SlideText[1].transform.position, SlideText[1].transform.rotation) as RectTransform;
        Wave.transform.SetParent(canvas2.transform, false);
    }

    public void DrawAPanel(int which) //Achievements are spotlighted one panel at a time as the player has unlocked them.
    {
        GameObject canvas2 = GameObject.Find("Canvas");

        RectTransform Wave = Instantiate(SlideAcv[which], SlideAcv[which].transform.position, SlideAcv[which].transform.rotation) as RectTransform;
        Wave.transform.SetParent(canvas2.transform, false);
    }

    //Lets update some text as if we're into the modern era of computing.
    void UpdateScore() //Score integer into string translation so it can be placed on the HUD for player to read.
    {
        GameObject canvas2 = GameObject.Find("Canvas");
        scoreText = "Score: " + myScore;
        //Where we actually print on screen
        Text[] texts = canvas2.GetComponentsInChildren<Text>();
        // Writes by child order. The first Text under the object named "Canvas" is the score, then
        // the weapon, bonus and wave. Reordering the canvas children moves these labels.
        texts[0].text = scoreText;
    }

    void UpdateWeapon() //Integer translation into weapon type as well as placing it on the HUD.
    {
        GameObject canvas2 = GameObject.Find("Canvas");
        Text[] texts = canvas2.GetComponentsInChildren<Text>();
        // Values of 1 or less show Blaster and 3 or more show Missile, so out-of-range weapon ids
        // still get a label.
        if (myWeapon <= 1)
        {
            texts[1].text = "Blaster";
        }
        else if (myWeapon == 2)
        {
            texts[1].text = "Cannon";
        }
        else if (myWeapon >= 3)
        {
            texts[1].text = "Missile";
        }
    }

    void UpdateBonus() //Visual indictator that player has score bonuses accumulated.
    {
        GameObject canvas2 = GameObject.Find("Canvas");
        if (DisplayBonus > 0)
        {
            bonusText = "+" + DisplayBonus + "%";
        }
        else
        {
            // Uses a space so the label keeps its layout while no bonus is held.
            bonusText = " ";
        }

        Text[] texts = canvas2.GetComponentsInChildren<Text>();
        texts[2].text = bonusText;
    }

    void UpdateMyWaveText(int Wave) //Wave integer into text readout
    {
        GameObject canvas2 = GameObject.Find("Canvas");
        // waveCounter is zero-based, so the display is one higher. Wave 10 (the boss) would show
        // as 11 and is held at 10 within the mission.
        Wave++;
        if (Wave == 11)
        {
            Wave = 10; //Max is level ten, cap it here.
        }

        // Each mission adds its own offset so the count continues across missions. For example
        // MyScreenIndex 5 on waveCounter 2 shows "Wave 23".
        switch (MyScreenIndex) //Offset the wave text per game mode.
        {
            case 3:
            default:
                //do nothing
                break;
            case 4:
            case 9:
                Wave += 10;
                break;
            case 5:
            case 10:
                Wave += 20;
                break;
            case 6:
            case 11:
                Wave += 30;
                break;
            case 7:
            case 12:
                Wave += 40;
                break;
            case 21:
                Wave += 50;
                break;
        }

        myWaveText = "Wave " + Wave;
        Text[] texts = canvas2.GetComponentsInChildren<Text>();
        texts[3].text = myWaveText;
    }

    /*************************************** Game Over Menu**************************************************/
    public void MyGameOver() //Alias!
    {
        // GameOver already sets gameOver. Setting it again here keeps the flag true even if
        // GameOver changes.
        GameOver();
        gameOver = true;
    }

    void GameOver() //Furthest outcome if you run out of lives before beating each mission.
    {
        GameOverMenu.enabled = true; //Print the humiliation please!
        Cursor.visible = true; //Show the mouse again.
        // Compares before saving, so newHigh is true only when the saved best was lower. The
        // post-loop code then plays the high-score cue.
        if (PlayerPrefs.GetInt("MyBestHighScore") < myScore) //See if you beat your personal best!
        {
            newHigh = true;
            PlayerPrefs.SetInt("MyBestHighScore", myScore); //Reset previous best
            GameObject canvas2 = GameObject.Find("HighCanvas");
            scoreText = string.Empty + myScore;

            Text[] texts = canvas2.GetComponentsInChildren<Text>(); //Flip back the score as an int to a string for printing.
            texts[0].text = scoreText;
        }
        Instantiate(gameOverVoice, spawnValues, Quaternion.identity);
        restartMe = true;
        gameOver = true;
    }

    void Restart() //Hide the end of game display.
    {
        GameOverMenu.enabled = false;
    }

    public void SoundSliderDefaults() //Revert all audio back to factory settings.
    {
        PlayerPrefs.SetInt("SoundData", 10);

        // Each bus volume is saved with its PlayerPrefs key. MenuFX, GunFX and HitFX share only
        // the SFX key.
        PersistentAudioSettings.MixerVolume = 1f;
        PlayerPrefs.SetFloat("MasterVolume", 1f);

        PersistentAudioSettings.SetBusVolume("Music", 0.5f);
        PlayerPrefs.SetFloat("MusicVolume", 0.5f);

        PersistentAudioSettings.SetBusVolume("MenuFX", 1f);

        PersistentAudioSettings.SetBusVolume("SFX", 1f);
        PersistentAudioSettings.SetBusVolume("GunFX", 1f);
        PersistentAudioSettings.SetBusVolume("HitFX", 1f);
        PlayerPrefs.SetFloat("SFXVolume", 1f);

        PersistentAudioSettings.SetBusVolume("Dialogue", 1f);
        PlayerPrefs.SetFloat("DialogueVolume", 1f);
    }

    public void ToggleFullscreen() //From the main menu's Preferences, toggle fullscreen or not.
    {
        Screen.fullScreen = !Screen.fullScreen;
    }

    /**************************************Handle Effects**************************************************/

    public bool GetPaused() //Is the game still playing or not?
    {
        return isPaused;
    }

    void ToggleTime() //Slowmotion Effect - When the player loses a life at least two visuals play, the slowmo and then a rebirth effect. 
    {
        // Called once to start the effect and once from Update to end it. The SlowTime flag
        // decides which branch runs.
        if (!SlowTime) //Not in middle of "died and havn't respawned yet" cycle.
        {
            MasterAudio.PlaySound("Warning");
            SlowTime2 = true; //Add a delay so the player can watch their merit fade some before the bewitching hour Gong noise plays and time speeds up back to norm.
            SlowTime = true;
            // Both deadlines are in scaled seconds. At 0.3 the first 0.55 s takes about 1.83 real
            // seconds. The remaining 1.2 s then runs at full speed, so the effect lasts about 3
            // real seconds in all.
            SlowTimer = Time.time + 0.55f;
            myTimer = Time.time + 1.75f;
            Time.timeScale = 0.3f;
        }
        else
        {
            SlowTime = false; //All we need to to at this point is reset timescale to 1.0f.
            Time.timeScale = 1.0f;
        }
    }

    public bool GetSlowTime() //Is it happening or not?
    {
        return SlowTime;
    }

    public bool GetSmartBomb() //Is a smart bomb blast active or not?
    {
        return SmartBomb;
    }

    public bool GetMovie() //Is the dialog window up or not?
    {
        return PlayMyMovie;
    }

    public void Boom() //Smart Bomb activated.
    {
        SmartBomb = true;
        // Boom both clears the field and marks a smart-bomb blast; Update clears the flag 0.35
        // scaled seconds later. It is also used between waves to clear the field.
        SmartTimer = Time.time + 0.35f;
    }

    /*************************************Miscellaneous Handlers*********************************/
    public int GetNumLives() //How many times can we blow up before noticing it?
    {
        return NumLives;
    }

    public int GetNumOrbs() //How many chances do we have of clearing a stage of overpopulation with impunity?
    {
        return NumOrbs;
    }

    public void BlowOrb() //Somebody fired a smart bomb.
    {
        // Clamped so firing with no orbs never drives the count negative.
        NumOrbs -= 1;
        if (NumOrbs < 0)
        {
            NumOrbs = 0;
        }
    }

    public void AddOrb() //Somebody packed a smart bomb.
    {
        NumOrbs += 1;
        if ((PlayerPrefs.GetInt("Ach15") <= 0) && (NumOrbs >= 3))
        {
            PlayerPrefs.SetInt("Ach15", 1);
            int PlusExp15 = PlayerPrefs.GetInt("MyExp");
            PlusExp15 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp15);
            DrawAPanel(15);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void RockCounter() //Did we target an asteroid?
    {
        int PlusRock = PlayerPrefs.GetInt("MyRockCount");
        PlusRock += 1;
        PlayerPrefs.SetInt("MyRockCount", PlusRock);
        if ((PlayerPrefs.GetInt("Ach21") <= 0) && (PlayerPrefs.GetInt("MyRockCount") >= 1000))
        {
            PlayerPrefs.SetInt("Ach21", 1);
            int PlusExp18 = PlayerPrefs.GetInt("MyExp");
            PlusExp18 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp18);
            DrawAPanel(21);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void MinesCounter() //Did we kill a mine?
    {
        int PlusRock = PlayerPrefs.GetInt("MyMinesCount");
        PlusRock += 1;
        PlayerPrefs.SetInt("MyMinesCount", PlusRock);
        if ((PlayerPrefs.GetInt("Ach22") <= 0) && (PlayerPrefs.GetInt("MyMinesCount") >= 1000))
        {
            PlayerPrefs.SetInt("Ach22", 1);
            int PlusExp19 = PlayerPrefs.GetInt("MyExp");
            PlusExp19 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp19);
            DrawAPanel(22);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void VorCounter() //Did we destroy koshas vorlons?
    {
        int PlusVors = PlayerPrefs.GetInt("MyVorCount");
        PlusVors += 1;
        PlayerPrefs.SetInt("MyVorCount", PlusVors);
        if ((PlayerPrefs.GetInt("Ach23") <= 0) && (PlayerPrefs.GetInt("MyVorCount") >= 1000))
        {
            PlayerPrefs.SetInt("Ach23", 1);
            int PlusExp20 = PlayerPrefs.GetInt("MyExp");
            PlusExp20 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp20);
            DrawAPanel(23);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void EShipsCounter() //Did we kill an encom ship like an Orc?
    {
        int PlusRock = PlayerPrefs.GetInt("MyEShipsCount");
        PlusRock += 1;
        PlayerPrefs.SetInt("MyEShipsCount", PlusRock);
        if ((PlayerPrefs.GetInt("Ach24") <= 0) && (PlayerPrefs.GetInt("MyEShipsCount") >= 1000))
        {
            PlayerPrefs.SetInt("Ach24", 1);
            int PlusExp21 = PlayerPrefs.GetInt("MyExp");
            PlusExp21 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp21);
            DrawAPanel(24);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void TargetCounter() //Nobody is perfect, did we hit something or not?
    {
        int PlusTarget = PlayerPrefs.GetInt("MyTargetCount");
        PlusTarget += 1;
        PlayerPrefs.SetInt("MyTargetCount", PlusTarget);

        if ((PlayerPrefs.GetInt("Ach04") <= 0) && (PlayerPrefs.GetInt("MyTargetCount") >= 500))
        {
            PlayerPrefs.SetInt("Ach04", 1);
            int PlusExp3 = PlayerPrefs.GetInt("MyExp");
            PlusExp3 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp3);
            DrawAPanel(4);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        if ((PlayerPrefs.GetInt("Ach05") <= 0) && (PlayerPrefs.GetInt("MyTargetCount") >= 2500))
        {
            PlayerPrefs.SetInt("Ach05", 1);
            int PlusExp4 = PlayerPrefs.GetInt("MyExp");
            PlusExp4 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp4);
            DrawAPanel(5);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }

        if ((PlayerPrefs.GetInt("Ach06") <= 0) && (PlayerPrefs.GetInt("MyTargetCount") >= 10000))
        {
            PlayerPrefs.SetInt("Ach06", 1);
            int PlusExp5 = PlayerPrefs.GetInt("MyExp");
            PlusExp5 += 5;
            ExpCounter(5);
            PlayerPrefs.SetInt("MyExp", PlusExp5);
            DrawAPanel(6);
            MasterAudio.PlaySound("GoalVoice");
            MasterAudio.PlaySound("GoalChime");
        }
    }

    public void LoseLife() //When the player gets hit, but doesn't have the remaining HP to survive.
    {
        // Destroys the HUD icon tagged for the current count before decrementing, so with 3 lives
        // "Life3" goes and 2 are left. Counts above 5 or below 1 remove no icon.
        switch (NumLives)
        {
            case 1:
                Destroy(GameObject.FindWithTag("Life1"));
                break;
            case 2:
                Destroy(GameObject.FindWithTag("Life2"));
                break;
            case 3:
                Destroy(GameObject.FindWithTag("Life3"));
                break;
            case 4:
                Destroy(GameObject.FindWithTag("Life4"));
                break;
            case 5:
                Destroy(GameObject.FindWithTag("Life5"));
                break;
        }

        // Lives can go below zero here. This method does not end the game.
        NumLives--;
        ToggleTime();
    }

    /*********************************Boss Condition Handling********************************************/

    public void BigBoss() //Boss Has been defeated.
    {
        MasterAudio.StopAllOfSound("DroneBoss2");
        MasterAudio.StopAllOfSound("DoomBeam");
        MasterAudio.StopAllOfSound("Pirate");
        BossDead = true;
    }

    public void MiniBoss() //Mini Boss has been defeated.
    {
        MasterAudio.StopAllOfSound("DoomBeam");
        MiniDead = true;
    }

    public void SetPhaseTwo(bool Phase) //Story mode is Phase one, arcade mode uses phase two.
    {
        PhaseTwo = Phase;
    }

    public bool GetPhaseTwo()
    {
        return PhaseTwo;
    }

    public void SetLeviHP(int newHP) //For Leviathan, each of the four bodies maintain a separate HP value.
    {
        LeviHP = newHP;
    }

    public int GetLeviHP() //When they're all dead, then the boss is destroyed.
    {
        return LeviHP;
    }

}
