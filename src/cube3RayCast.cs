using UnityEngine;

public class cube3RayCast : MonoBehaviour {
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		

			
			//---RayLine-----Cube3-----------------------------------
			RaycastHit hit4;
			Vector3 fwd4 = transform.TransformDirection(Vector3.down);
			Debug.DrawRay(transform.position, fwd4 * 100f, Color.green);
			
			
			// With no hit within 100 units, cube3Parked keeps its previous value.
			if (Physics.Raycast(transform.position, fwd4, out hit4, 100f))
			{ 
			
			Debug.Log("Tag of object is" + hit4.collider.tag);
			
			
			// Both tags count as parked. Any other hit collider clears the flag.
			if(  hit4.collider.gameObject.tag ==  "parkingPlace" ||  hit4.collider.gameObject.tag == "Destination_Pad")
			{
				
					Debug.Log("Hit to the parking place cube 3");
					Constants.cube3Parked=true;
			
				}
			else{
			
					Constants.cube3Parked=false;
				}
			
			
			}
			
			
			
			
		}
}
