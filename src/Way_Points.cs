/*
 * Moves this object toward a target Transform each frame, turning with Slerp and stepping along
 * its forward axis. Once within 2 units of the current path node, it moves the target on to the
 * next node in path.nodes, and returns to node 0 on a circular path. It also plays a run clip
 * chosen by the GameObject's name. Movement happens only while follow is true: Start and
 * setNewPath clear it, and setCustomStartNode sets it.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour
{
	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	private Transform currentNodeTransform;
	public bool isCustomStart;
	private bool follow  = true;

	// Use this for initialization
	void Start()
	{
		// Without a custom start, follow stays false, so the object plays its animation but does
		// not move until setCustomStartNode is called.
		follow = false;
		Debug.Log("TrainWayPointFollow starts");

		if (isCustomStart)
		{
			setCustomStartNode(this.objectToMoveTowards.gameObject);
		} else {
			// Intilization of the first node to follow;
			currentNodeTransform = path.nodes[currentNodeIndex].transform;
		}
	}

	// Update is called once per frame
	void Update()
	{	if(this.gameObject.name.Equals("LION") == true || this.gameObject.name.Equals("BEAR") == true || this.gameObject.name.Equals("HIPPOPOTAMUS") == true)
				{
				this.gameObject.animation.Play ("run");
				}
		if(this.gameObject.name.Equals("Deer new2") == true)
				{
				this.gameObject.animation.Play ("RunLoop");
				}if(this.gameObject.name.Equals("Deer new2") == true)
				{
				this.gameObject.animation.Play ("RunLoop");
				}
		if(this.gameObject.name.Equals("Wolf") == true)
				{
				this.gameObject.animation.Play ("Run");
				}
		
		if (follow == true) {

			Vector3 direction;

			direction  = objectToMoveTowards.position - this.transform.position;

			// The blend factor is clamped to 0..1, so with turnSpeed 5 and deltaTime 0.02 it turns
			// 10% of the way, while large values snap straight to the target direction.
			float t = Mathf.Clamp01(turnSpeed * Time.deltaTime);

            this.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), t);
			
			// The step is capped at 1 unit per frame: speed 10 at deltaTime 0.02 moves 0.2 units,
			// and speed 100 still moves only 1.
			float moveTimestep = Mathf.Clamp01(this.speed * Time.deltaTime);

			this.transform.position += this.transform.forward * moveTimestep;
			
			Debug.DrawLine(this.transform.position, objectToMoveTowards.position, Color.cyan);
			
			this.checkAndChangeNextNode();
			

			
		}
	}
	
	

	private void checkAndChangeNextNode()
	{
		// Arrival is measured against path.nodes[currentNodeIndex], not objectToMoveTowards, so a
		// target set elsewhere does not change when the node advances.
		bool reached = 2 > (this.transform.position - path.nodes[currentNodeIndex].transform.position).magnitude;
		// The last node of a path that is not circular stays the target.
		if (reached && currentNodeIndex < path.nodes.Length - 1)
		{
			currentNodeIndex++;
			this.objectToMoveTowards = path.nodes[currentNodeIndex];
		}
		// if the last node is reached then follow the cyclic path
		else if (path.isCircular && path.nodes.Length-1 == currentNodeIndex && reached)
		{
			currentNodeIndex = 0;
			this.objectToMoveTowards = path.nodes[currentNodeIndex];
			currentNodeTransform = path.nodes[currentNodeIndex].transform;
		}
	}

	/// <summary>
	/// Resets to node 0 and stops movement, so path_ needs at least one node.
	/// </summary>
	public void setNewPath(PathWay path_)
	{
		Debug.Log("setting New Path for"+this.gameObject.name);
		
		this.path = path_;
		this.currentNodeIndex = 0;
		this.objectToMoveTowards = path.nodes[currentNodeIndex];
		
		this.currentNodeTransform = path.nodes[currentNodeIndex].transform;

		follow = false;
	}

	public void setCustomStartNode(GameObject customStartNode)

	{

		Debug.Log("setting new path with custom node");
		
		// Takes the first node whose name matches. If none matches, the index and target stay
		// unchanged, but follow is still set to true.
		for (int i = 0; i < path.nodes.Length; i++)
		{
			
			if (customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				
				this.currentNodeIndex = i;

				this.objectToMoveTowards = path.nodes[i];
				this.currentNodeTransform = this.objectToMoveTowards.transform;

				break;
			}
		}

		follow = true;
	}
}
