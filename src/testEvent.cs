/*
 * Shows the water object while the shared Constants.Fire flag is true, which ButtonDown sets and
 * ButtonUp clears.
 */
using UnityEngine;

public class testEvent : MonoBehaviour {

	public GameObject water;
	public bool isPressed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Constants.Fire == true) {
				water.SetActive(true);
		} else if (Constants.Fire == false) {
			water.SetActive(false);
		}

		// This check runs after the Fire check, so a completed level hides the water even while
		// Fire is true.
		if(Constants.isLevelComplete == true)
			{
						water.SetActive(false);
			}
	}

	public void ButtonDown()
	{
	
		Constants.Fire = true;
		isPressed = true;
		Debug.Log ("Button Down");

	}

	public void ButtonUp()
	{
		Constants.Fire = false;
		isPressed = false;
		Debug.Log ("Button Up");
		
	}
}
