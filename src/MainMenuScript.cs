/*
 * Runs the main menu. Start loads the ad networks, shows an interstitial and makes the saved
 * SoundValue default to 1 (on). It then sets the sound icons, the menu music and listner to match
 * that value. Escape opens the exit confirmation and hides the other menu buttons.
 * MenuButtonHandler picks an action by the button's tag: it can open store pages, go to level
 * selection, quit, close the exit dialog, or switch sound. The sound switch saves SoundValue,
 * which the other scenes read to decide whether to play sounds.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;
using HeyzapAds;
using VoxelBusters.AdsKit;


public class MainMenuScript : MonoBehaviour {

    public GameObject exitLayer;
    public GameObject SoundOn, SoundOff;
    public GameObject listner,click;
	public GameObject MainMenuSoundObj;
	public AudioSource MainMenuSound,btnClick;


    public GameObject Rateus, MoreApps, Play;

    
	// Use this for initialization
	void Start ()
    {

		AdNetwork.loadAdNetwork ();
		AdMob.StartAdMob ();
        HZInterstitialAd.show("default");
		if (!PlayerPrefs.HasKey("SoundValue"))
            PlayerPrefs.SetInt("SoundValue", 1);
        if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
			MainMenuSoundObj.SetActive(true);
			MainMenuSound.Play();
            SoundOn.SetActive(true);
           
        }
        else
        {
            SoundOff.SetActive(true);
			MainMenuSoundObj.SetActive(false);
        }
        // When sound is off, this check leaves the music object active but stopped, after the
        // branch above had turned it off.
        if (PlayerPrefs.GetInt("SoundValue") == 0)
        {
            listner.SetActive(false);
			MainMenuSoundObj.SetActive(true);
			MainMenuSound.Stop();
         
        }
        else if (PlayerPrefs.GetInt("SoundValue") == 1)
        {
            listner.SetActive(true);
        }

	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            exitLayer.SetActive(true);
            Rateus.SetActive(false);
            MoreApps.SetActive(false);
            Play.SetActive(false);
            SoundOn.SetActive(false);
            SoundOff.SetActive(false);
        }
	}

    public void MenuButtonHandler(Button menuButton)
    {
        // Each branch plays the click only when sound is on, except the two sound buttons, which
        // always play it.
        if (menuButton.tag == "MoreApps")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                click.SetActive(true);
                btnClick.Play();
            }
            Application.OpenURL("https://play.google.com/store/search?q=example&hl=en");
            Debug.Log("MoreApp Click");
        }
        else if (menuButton.tag == "RateUs")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                click.SetActive(true);
                btnClick.Play();
            }
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.minibus.driver");
            Debug.Log("RateUs Click");
        }
        else if (menuButton.tag == "Play")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                click.SetActive(true);
                btnClick.Play();
            }
            Application.LoadLevel("LevelSelection");

        }
        else if (menuButton.tag == "Yes")
        {
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                click.SetActive(true);
                btnClick.Play();
            }
            Application.Quit();
        }
        else if (menuButton.tag == "No")
        {
            // Closing the exit dialog brings back whichever sound icon matches the saved value,
            // since Escape hid both icons.
            if (PlayerPrefs.GetInt("SoundValue") == 1)
            {
                click.SetActive(true);
                btnClick.Play();
                SoundOn.SetActive(true);
            }
            exitLayer.SetActive(false);
            Rateus.SetActive(true);
            MoreApps.SetActive(true);
            Play.SetActive(true);

            if (PlayerPrefs.GetInt("SoundValue") == 0)
            {
                SoundOff.SetActive(true);
            }
        }

        else if (menuButton.tag == "Sound")
        {
            // The Sound button is the icon shown while sound is on, so pressing it turns sound
            // off. The click plays before the setting changes.
            click.SetActive(true);
            btnClick.Play();
            PlayerPrefs.SetInt("SoundValue", 0);
            listner.SetActive(false);
			MainMenuSoundObj.SetActive(false);
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			
			



        }
        else if (menuButton.tag == "SoundOff")
        {
            click.SetActive(true);
            btnClick.Play();
            listner.SetActive(true);
			MainMenuSoundObj.SetActive(true);
			MainMenuSound.Play();
            SoundOff.SetActive(false);
            SoundOn.SetActive(true);

            PlayerPrefs.SetInt("SoundValue", 1);
			
           

        }
    }
}
