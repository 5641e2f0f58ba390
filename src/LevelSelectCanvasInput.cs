/*
 * Runs the level-selection screen. Start applies the saved sound setting and builds lockedLevels
 * from the saved unlock count. LevelsSelectionHandler reads a button's tag as a number and uses it
 * both as a level number and as a lookup key. An unlocked level sets Constants.LevelNumber and
 * Constants.Timer and shows that level's objective panel. Tag 11 goes back to the main menu, tag
 * 12 loads GamePlay, and tag 13 hides the locked message. The gameplay scene then reads the
 * LevelNumber and Timer values set here.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using ChartboostSDK;

	public class LevelSelectCanvasInput : MonoBehaviour
 	{
        public GameObject loading;
        public AudioSource click, bgSound;
        public GameObject listner,btnClick;
        public GameObject levelSelectionBgSoundObj;
        public GameObject Objective1, Objective2, Objective3, Objective4, Objective5, Objective6, Objective7, Objective8, Objective9, Objective10, next;
        public AudioSource levelSelectionBgSound;
        private int levelCounter;
        /// <summary>
        /// Holds one slot per button tag, where tag n uses index n-1. A value of 0 means unlocked
        /// and -1 means locked.
        /// </summary>
        private int[] lockedLevels;
        private int currentUnlockLevel;
        public GameObject LockedMessage;
        void Start()
        {

            // A SoundValue of 0 means sound is off, so listner is turned off. A value of 1 turns
            // it on and starts the background music.
            if (PlayerPrefs.GetInt("SoundValue") == 0)
            {
                listner.SetActive(false);

            }
            else if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                listner.SetActive(true);
                levelSelectionBgSoundObj.SetActive(true);
                levelSelectionBgSound.Play();
            }
            // Only the first slot starts unlocked, so level 1 is always playable even before the
            // loop runs.
            lockedLevels = new int[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            currentUnlockLevel = PlayerPrefs.GetInt(Constants.Player_Last_Unlock);
            Debug.Log("PlayerLast Unlocked" + PlayerPrefs.GetInt(Constants.Player_Last_Unlock));
            // Unlocks every index below the saved count. A saved value of 3 sets indices 0, 1 and
            // 2 to 0.
            for (int index = 0; index < currentUnlockLevel; index++)
            {
                lockedLevels[index] = 0;
                Debug.Log("Loop" + lockedLevels[index]);
            }
            Constants.pausecontroller = false;
        }
        public void LevelsSelectionHandler(Button levelButton)
        {
            // Convert.ToInt32 throws a FormatException if a tag is not a number, so every button
            // routed here needs a numeric tag.
            levelCounter = Convert.ToInt32(levelButton.tag);
            int lockState = lockedLevels[levelCounter - 1];
            // Tags 11 and 12 are excluded, so the Back and Start buttons never raise the locked
            // message, even while their slots are -1.
            if(lockState==-1 && levelButton.tag != "12" && levelButton.tag != "11")
            {
                LockedMessage.SetActive(true);
                
            }
            // A locked tag 13 first shows the message in the check above, and this branch then
            // hides it again in the same call.
            if (levelButton.tag == "13")
            {
                Debug.Log("ok");
                LockedMessage.SetActive(false);
            }
            Debug.Log("Index Value = " + lockState);

            // Tag 11 is excluded so that Back always takes the navigation branch below, whatever
            // its slot holds.
            if (lockState == 0 && levelButton.tag != "11")
            {
                if (PlayerPrefs.GetInt("SoundValue") == 1)
                {
                    bgSound.Stop();
                    btnClick.SetActive(true);
                    click.Play();
                }
                Constants.LevelNumber = levelCounter;
                // Each level branch turns off the other nine objective panels and shows its own,
                // plus the next button. Only one objective panel is visible after any selection.
                if (levelCounter == 1)
                {
                    next.SetActive(true);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective1.SetActive(true);
                }
                else if (levelCounter == 2)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective2.SetActive(true);
                }
                else if (levelCounter == 3)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective3.SetActive(true);
                }
                else if (levelCounter == 4)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective4.SetActive(true);
                }
                else if (levelCounter == 5)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective5.SetActive(true);
                }
                else if (levelCounter == 6)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective6.SetActive(true);
                }
                else if (levelCounter == 7)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective7.SetActive(true);
                }
                else if (levelCounter == 8)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(false);
                    Objective8.SetActive(true);
                }
                else if (levelCounter == 9)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective10.SetActive(false);
                    Objective9.SetActive(true);
                }
                else if (levelCounter == 10)
                {
                    next.SetActive(true);
                    Objective1.SetActive(false);
                    Objective2.SetActive(false);
                    Objective3.SetActive(false);
                    Objective4.SetActive(false);
                    Objective5.SetActive(false);
                    Objective6.SetActive(false);
                    Objective7.SetActive(false);
                    Objective8.SetActive(false);
                    Objective9.SetActive(false);
                    Objective10.SetActive(true);
                }
                Debug.Log("levelNumber" + Constants.LevelNumber);
                // The round time falls by two seconds per level: level 1 gives 118 and level 10
                // gives 100. GamePlayController reads this value when the gameplay scene starts.
                Constants.Timer = 120 - (levelCounter * 2);
            }
            else if (levelButton.tag == "11")
            {
                if (PlayerPrefs.GetInt("SoundValue") == 1)
                {
                    bgSound.Stop();
                    btnClick.SetActive(true);
                    click.Play();
                }
                // Clears Constants.heyzep before returning to the main menu.
                Constants.heyzep = false;
                Application.LoadLevel("NewMainMenu");
            }
            else if (levelButton.tag == "12")
            {
                // Hides every objective panel and next, shows the loading object, and then loads
                // GamePlay. The level that starts is whatever LevelNumber and Timer the last
                // unlocked selection stored.
                Objective1.SetActive(false);
                Objective2.SetActive(false);
                Objective3.SetActive(false);
                Objective4.SetActive(false);
                Objective5.SetActive(false);
                Objective6.SetActive(false);
                Objective7.SetActive(false);
                Objective8.SetActive(false);
                Objective9.SetActive(false);
                Objective10.SetActive(false);
                next.SetActive(false);
                loading.SetActive(true);
                Application.LoadLevel("GamePlay");
            }

        }
        void Update()
        {
            // Escape always returns to the main menu from this screen.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.LoadLevel("NewMainMenu");
            }
        }
       
    
}
