/*
 * Casts a ray up to 100 units along local down each frame and sets Constants.cube2Parked from
 * whether the hit collider is tagged parkingPlace or Destination_Pad.
 */
using UnityEngine;

public class cube2RayCast : MonoBehaviour {
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		

			
			//---RayLine-----Cube2-----------------------------------
			RaycastHit hit;
			Vector3 down = transform.TransformDirection(Vector3.down);
			Debug.DrawRay(transform.position, down * 100f, Color.green);
			
			
			// Only a hit updates the flag, so with no collider below, cube2Parked stays as it was.
			if (Physics.Raycast(transform.position, down, out hit, 100f))
			{ 

			if(  hit.collider.gameObject.tag == "parkingPlace" ||  hit.collider.gameObject.tag == "Destination_Pad")
			{
				
					Constants.cube2Parked=true;
			
				}
			else{
				
					Constants.cube2Parked=false;
					
				}
			
			
			}
			
			
			
			
		}
}
