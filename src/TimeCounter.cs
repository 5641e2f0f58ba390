/*
 * Counts down a per-level time limit held in the shared Constants.Timing, shows it as mm:ss on the
 * Text component of this object, and sets the shared Constants.isGameOver flag once time runs out.
 * Start picks the starting seconds from Constants.LevelNumber, and Update then subtracts frame
 * time.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour 
{
	private float TimerForMinutes;
	private float TimerForSeconds;
	private bool isAdDisplayed;
	private UnityEngine.UI.Text TimerMinutesText;

void Start () {

		// A LevelNumber outside 1 to 10 matches no branch, so Timing keeps whatever value it
		// already held.
		if (Constants.LevelNumber == 1) {

			Constants.Timing=120;
		}

		if (Constants.LevelNumber == 2) {
			
			Constants.Timing=180;
		}

		if (Constants.LevelNumber == 3) {
			
			Constants.Timing=180f;
		}

		if (Constants.LevelNumber == 4) {
			
			Constants.Timing=180f;
		}

		if (Constants.LevelNumber == 5) {
			
			Constants.Timing=120f;
		}
		
		if (Constants.LevelNumber == 6) {
			
			Constants.Timing=210f;
		}

		if (Constants.LevelNumber == 7) {
			
			Constants.Timing=180;
		}
		
		if (Constants.LevelNumber == 8) {
			
			Constants.Timing=180;
		}
		
		if (Constants.LevelNumber == 9) {
			
			Constants.Timing=180;
		}
		
		if (Constants.LevelNumber == 10) {
			
			Constants.Timing=240;
		}

	
		// Update writes to this reference on every running frame, so the Text must sit on this
		// same GameObject.
		TimerMinutesText = this.gameObject.GetComponent<UnityEngine.UI.Text> ();
}
 

void Update () {
		
		if (Constants.Timing > 0.4) {
			
			Constants.Timing -= Time.deltaTime;
			
			TimerForMinutes = Mathf.Floor(Constants.Timing / 60f);
			// For example, Timing 125.7 gives minutes floor(2.095) = 2 and seconds floor(5.7) = 5,
			// shown as "02:05".
			TimerForSeconds = Mathf.Floor(Constants.Timing % 60f);
			
			TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
		}
		else if (Constants.Timing < 0.5) {
			
			// While Timing stays at or below 0.4, this runs on each frame and sets the flag again.
			GameOver ();
		}
		
	}
	
	
	
	
	void GameOver()
	{    
		
		Constants.isGameOver = true;
		
	}
}
