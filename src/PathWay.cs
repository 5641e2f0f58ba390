/*
 * Collects this object's child transforms as path nodes and draws lines between them. Because of
 * ExecuteInEditMode, the lines also show in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour 
{
    public Transform[] nodes;
    public bool isCircular;
	// Use this for initialization
	void Start () 
    {
        // GetComponentsInChildren returns this object's own transform first, so the nodes start at
        // index 1.
        Transform[] transforms = GetComponentsInChildren<Transform>();
        nodes = new Transform[transforms.Length - 1]; 
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = transforms[i + 1]; 
        }
    
	}
	
	// Update is called once per frame
	void Update () 
    {
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            // Subtracting Vector3.down raises each line by one unit. The last node is not joined
            // back to the first.
            Debug.DrawLine(nodes[i].position - Vector3.down, nodes[i + 1].position  - Vector3.down, Color.magenta);
        }
	}
}
