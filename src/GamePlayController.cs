/*
 * Runs the gameplay scene's HUD, pause menu and end-of-round screens. Start resets the static
 * Constants flags and counters, and loads the round time that level selection stored in
 * Constants.Timer. ButtonController handles the UI buttons, picking an action by the button's tag.
 * Update polls Constants.isGameOver and Constants.isLevelComplete, which are set elsewhere. When
 * either is set, it swaps the HUD for the matching result panel, shows one interstitial ad and
 * freezes play through Time.timeScale. Finishing the level that is the newest unlocked one also
 * raises the saved unlock count in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;
public class GamePlayController : MonoBehaviour
{
    public GameObject timeAndlife;
    public GameObject pauseLayer;
    public GameObject levelCompleteLayer;
    public GameObject gameOverLayer;
    float Timing;
    public GameObject timer;
    public GameObject pause;
	public GameObject CarTitleControl;
    public AudioSource BgSound;
    public AudioSource btnClick;
    public GameObject btnClickobj;
    public AudioSource gameoversound;
    /// <summary>
    /// Update runs the game-over block every frame while the flag stays set, so this flag limits
    /// the interstitial to one per game over. Start sets it back to true on every scene load.
    /// </summary>
    bool showGameOverAd;
    void Start()
    {
      
		showGameOverAd = true;
		// The Constants fields are static and outlive a scene load, so Retry's reload and a fresh
		// entry from level selection both depend on this reset. Without it, a finished round would
		// end again at once.
		AdMob.StopAdMob ();
        Time.timeScale = 1;
        Constants.isGameOver = false;
        Constants.isLevelComplete = false;
        Constants.FireLocationHit = false;
        Constants.DestinationCounter = 0;
        Constants.FuelPad = 0;

        // Constants.Timer comes from level selection as 120 minus twice the level number, so level
        // 4 gives 112.
        Timing = Constants.Timer;
        Debug.Log("Timing...." + Timing);
    }
    /// <summary>
    /// showLevelCompleteAd does for the level-complete block what showGameOverAd does for game
    /// over: one ad per scene load.
    /// </summary>
    bool showLevelCompleteAd = true,pauseChk;
    public GameObject FireButton, JoyStick, JoyStickBg;

    /// <summary>
    /// Buttons pass themselves in, and the tag picks the branch. A tag that matches no branch does
    /// nothing.
    /// </summary>
    public void ButtonController(Button button)
    {
        if (button.tag == "Pause")
        {
            // The fire controls are hidden only when FireLocationHit is set. Resume restores them
            // under the same test, so the two branches stay paired.
            if (Constants.FireLocationHit)
            {
                FireButton.SetActive(false);
                JoyStick.SetActive(false);
                JoyStickBg.SetActive(false);
            }
            pauseChk = true;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            // With timeScale at 0, Time.deltaTime is 0 and scaled waits stop, which freezes
            // anything driven by either. Resume and Retry set it back to 1.
            Time.timeScale = 0;
            pauseLayer.SetActive(true);
            CarTitleControl.SetActive(false);
            timer.SetActive(false);
            pause.SetActive(false);
            timeAndlife.SetActive(false);
        }
        else if (button.tag == "Home")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            Application.LoadLevel("NewMainMenu");

        }
        else if (button.tag == "Retry")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            Time.timeScale = 1;
            // Reloading the current scene runs Start again, which clears the round's static state.
            Application.LoadLevel(Application.loadedLevel);
        }
        else if (button.tag == "Resume")
        {
            pauseChk = false;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            Time.timeScale = 1;
            pauseLayer.SetActive(false);
			CarTitleControl.SetActive(true);
            timer.SetActive(true);
            pause.SetActive(true);
            if (Constants.FireLocationHit)
            {
                FireButton.SetActive(true);
                JoyStick.SetActive(true);
                JoyStickBg.SetActive(true);
            }

		}else if(button.tag =="Next")
		{
            pauseChk = false;
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                btnClickobj.SetActive(true);
                btnClick.Play();
            }
            Application.LoadLevel("LevelSelection");

			Debug.Log("Next");

		}




    }
    GameObject rightJoystick;
    GameObject fireButton;
    GameObject rightJoystickBg;
    // Update is called once per frame
    void Update()
    {
        // Escape opens the same pause layer as the Pause button, but only while the level is not
        // yet complete.
        if (Input.GetKeyDown(KeyCode.Escape) && Constants.levelComplete == false)
        {
            CarTitleControl.SetActive(false);
            timer.SetActive(false);
            pause.SetActive(false);
            pauseLayer.SetActive(true);
            Time.timeScale = 0.0f;

        }
        Timing -= Time.deltaTime;
        // This block runs on every frame while isGameOver stays true, so each step in it must be
        // safe to repeat.
        if (Constants.isGameOver)
        {
            CarTitleControl.SetActive(false);
            timer.SetActive(false);
            pause.SetActive(false);
            timeAndlife.SetActive(false);
            BgSound.Stop();
            if (PlayerPrefs.GetInt("SoundValue") == 0)
            {
                // A sound setting of 0 means sound is off, so the game-over sound is stopped.
                gameoversound.Stop();
            }
            Constants.pausecontroller = true;
            Time.timeScale = 0;
            gameOverLayer.SetActive(true);
            timer.SetActive(false);

            pause.SetActive(false);
            CarTitleControl.SetActive(false);
            timeAndlife.SetActive(false);
            // GameObject.Find returns only active objects. Once these controls are hidden, later
            // frames get null, and the null checks cover that case as well as scenes without the
            // controls.
            rightJoystick = GameObject.Find("RightJoystick");
            rightJoystickBg = GameObject.Find("RightJoystickBG");
            fireButton = GameObject.Find("FireButton");
            if (rightJoystick != null)
            {
                rightJoystick.SetActive(false);
            }
            if (rightJoystickBg != null)
            {
                rightJoystickBg.SetActive(false);
            }
            if (fireButton != null)
            {
                fireButton.SetActive(false);
            }


			if (showGameOverAd) {
				ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
				showGameOverAd = false;
			}


            Time.timeScale = 0;
        }

        // If both flags are set, game over wins and this block is skipped.
        if (Constants.isLevelComplete && !Constants.isGameOver)
        {
            CarTitleControl.SetActive(false);
            timer.SetActive(false);
            pause.SetActive(false);
            timeAndlife.SetActive(false);

            if (showLevelCompleteAd)
            {
                ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
                showLevelCompleteAd = false;
            }
            pause.SetActive(false);
            rightJoystick = GameObject.Find("RightJoystick");
            rightJoystickBg = GameObject.Find("RightJoystickBG");
            fireButton = GameObject.Find("FireButton");
            if (rightJoystick != null)
            {
                rightJoystick.SetActive(false);
            }
            if (rightJoystickBg != null)
            {
                rightJoystickBg.SetActive(false);
            }
            if (fireButton != null)
            {
                fireButton.SetActive(false);
            }

            // The count rises only when the finished level is the newest unlocked one. With level
            // 3 and a saved value of 3, it becomes 4; on later frames 3 no longer equals 4, so the
            // count rises only once.
            if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.Player_Last_Unlock))
            {
                PlayerPrefs.SetInt(Constants.Player_Last_Unlock, PlayerPrefs.GetInt(Constants.Player_Last_Unlock) + 1);
                PlayerPrefs.Save();
            }
            timeAndlife.SetActive(false);
            StartCoroutine(WaitTime(2));

        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so the panel appears after two seconds of unpaused play.
    /// While timeScale is 0 the wait does not finish.
    /// </summary>
    IEnumerator WaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        levelCompleteLayer.SetActive(true);
        Time.timeScale = 0;
    }


}
