using UnityEngine;

/// <summary>
/// Shrinks a bar's x scale from totalTime toward zero and raises game over near empty.
/// </summary>
public class TimeHandler : MonoBehaviour
{
	public UnityEngine.UI.Text TimerMinutesText;
	float Timing;
	float TimerForMinutes;
	float TimerForSeconds;

	public GameObject timeBar;

	public float timeBarValue;
	public float totalTime;
	public float totalTime1;
	// Start is called before the first frame update
	void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
		if (totalTime > 0) {

			// Starting from 1, the bar empties in totalTime1 seconds. For example, totalTime1 = 60
			// takes a minute.
			totalTime -= (Time.deltaTime * 1) / totalTime1;
			if (totalTime < 0) totalTime = 0;


		}

		if (totalTime < 0.01) {
			Constants.isGameOver = true;

		}

		
		timeBar.transform.localScale= new Vector3(totalTime,timeBar.transform.localScale.y,timeBar.transform.localScale.z);
		
	}
	
	


	
}
