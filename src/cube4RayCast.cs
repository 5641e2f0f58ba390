/*
 * Each frame casts a ray up to 100 units along this object's local down axis.
 * Constants.cube4Parked becomes true when the hit collider is tagged parkingPlace or
 * Destination_Pad, and false for any other hit.
 */
using UnityEngine;

public class cube4RayCast : MonoBehaviour {
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	
	
	void Update () {
		
		

			
			//---RayLine-----Cube4-----------------------------------
			RaycastHit hit;
			Vector3 down = transform.TransformDirection(Vector3.down);
			Debug.DrawRay(transform.position, down * 100f, Color.green);
			// When nothing is hit within 100 units, cube4Parked keeps its previous value instead
			// of being cleared.
			if (Physics.Raycast(transform.position, down, out hit, 100f))
			{ 
				
			Debug.Log("Tag of object is" + hit.collider.tag);
				
			if( hit.collider.gameObject.tag ==  "parkingPlace" || hit.collider.gameObject.tag == "Destination_Pad")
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
