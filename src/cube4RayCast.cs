using UnityEngine;

public class cube4RayCast : MonoBehaviour {
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		

			
			//---RayLine-----Cube4-----------------------------------
			RaycastHit hit1;
			Vector3 fwd1 = transform.TransformDirection(Vector3.down);
			Debug.DrawRay(transform.position, fwd1 * 100f, Color.green);
			// With no hit within 100 units, cube4Parked keeps its previous value.
			if (Physics.Raycast(transform.position, fwd1, out hit1, 100f))
			{ 
				
			Debug.Log("Tag of object is" + hit1.collider.tag);
				
			// Both tags count as parked. Any other hit collider clears the flag.
			if( hit1.collider.gameObject.tag ==  "parkingPlace" || hit1.collider.gameObject.tag == "Destination_Pad")
			{
				
					Debug.Log("Hit to the parking place  cube 4");
					Constants.cube4Parked=true;
			
				}
			else{
				
					Constants.cube4Parked=false;
				}
			
			
			}
			
			
			
			
		}
}
