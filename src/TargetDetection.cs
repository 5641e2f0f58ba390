/*
 * Ends a level when this object's trigger meets a collider tagged "Target". It sets
 * Constants.levelComplete, which stops GamePlayController's Escape pause, stops the music and
 * makes the TargetCar rigidbody kinematic so it stops. If a PoliceAnimation object exists, a
 * coroutine plays its child animation and sound for eight seconds before showing the
 * level-complete panel. Otherwise it hides the HUD, shows the panel and freezes time at once. It
 * also raises the saved unlock count under the same rule GamePlayController uses.
 */
using UnityEngine;
using System.Collections;

public class TargetDetection : MonoBehaviour {
    private GameObject policeAnimation,policeAnimation_child;
    public GameObject levelCompleteLayer,pauseButton,timer,CarTitleControl;
    private Rigidbody targetBody;
    private GameObject  targetcar;
    public AudioSource BgSound;

    public GameObject levelCompleteObj;
    public AudioSource levelcompleteSound;
    public GameObject PanimationSoundObj;
    public AudioSource PanimationSound;
    void OnTriggerEnter(Collider other)
  
        {
            // targetcar is found on the first entry only, so the level finishes once.
            if (other.collider.tag == "Target" && targetcar == null)
            {
							Constants.levelComplete = true;
              BgSound.Stop();
              targetcar = GameObject.Find("TargetCar");  
              targetBody = targetcar.rigidbody;
              targetBody.isKinematic = true;

                // GameObject.Find finds only active objects, so the animation path is taken only
                // when PoliceAnimation is present and active.
                if (GameObject.Find("PoliceAnimation"))
                {

                    policeAnimation = GameObject.Find("PoliceAnimation");
                    policeAnimation_child = policeAnimation.transform.GetChild(0).gameObject;
                    StartCoroutine(WaitTime(8));
                }
                else
                {
                    pauseButton.SetActive(false);
                    timer.SetActive(false);
									CarTitleControl.SetActive(false);
                    if (PlayerPrefs.GetInt("SoundValue") == 1)
                    {
                        levelCompleteObj.SetActive(true);
                        levelcompleteSound.Play();
                    }
                    levelCompleteLayer.SetActive(true);
                  
                    Time.timeScale = 0;
                    Debug.Log("TargetHit");
                }

                // The count rises only when this level is the newest unlocked one, for example 5
                // becomes 6. GamePlayController's matching check then sees 5 against 6 and does
                // not raise it again.
                if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.Player_Last_Unlock))
                {
                    PlayerPrefs.SetInt(Constants.Player_Last_Unlock, PlayerPrefs.GetInt(Constants.Player_Last_Unlock) + 1);
                    PlayerPrefs.Save();
                }

		
                

            }
        }
        /// <summary>
        /// The wait counts scaled time, so it assumes timeScale is still above 0. Time is frozen
        /// only after the panel is shown.
        /// </summary>
        IEnumerator WaitTime(float waitTime)
        {
            if (policeAnimation_child != null)
            {
                policeAnimation_child.SetActive(true);
            }
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                PanimationSoundObj.SetActive(true);
                PanimationSound.Play();
            }
              pauseButton.SetActive(false);
              timer.SetActive(false);
                  CarTitleControl.SetActive(false);
                        Debug.Log("Before Co");
            yield return new WaitForSeconds(waitTime);
            PanimationSoundObj.SetActive(false);
              levelCompleteLayer.SetActive(true);
               Debug.Log("After Co");
                if (policeAnimation_child != null)
                {
                    policeAnimation_child.SetActive(false);
                }
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                levelCompleteObj.SetActive(true);
                levelcompleteSound.Play();
            }

                Time.timeScale = 0;
        }

    }
