/*
 * Moves this object toward target at speed units per second and plays the walk animation every
 * frame. The distance to target is measured once in Start and is only logged.
 */
using UnityEngine;

public class MoveTowardsCar : MonoBehaviour {

    public Transform target;
    public float speed;
    private float distance;
	// Use this for initialization
	void Start () 
    {
        distance = Vector3.Distance(transform.position, target.position);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Scaling by deltaTime keeps the speed independent of frame rate. MoveTowards stops at the
        // target instead of passing it.
        var step = speed * Time.deltaTime;

        Debug.Log("Distance" + distance);
        transform.position = Vector3.MoveTowards(transform.position, target.position, step);

        animation.Play("Move_Walk225");
	}
}
