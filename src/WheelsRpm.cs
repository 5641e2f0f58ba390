using UnityEngine.UI;
using UnityEngine;

public class WheelsRpm : MonoBehaviour {

		public Transform wheel;


		// Use this for initialization
		void Start () {
	
		}

		
		// Update is called once per frame
		void Update () {
	if (wheel!=null) {
			// Turns 100 degrees about local x every frame, so the speed depends on frame rate.
			wheel.transform.Rotate(100,0,0);
			}
		}


	}
