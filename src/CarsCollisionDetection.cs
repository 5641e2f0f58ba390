/*
 * On contact with an object tagged MiniBus, the car disables its Way_Points component and destroys
 * each WheelsRpm component on itself or its children.
 */
using UnityEngine;

public class CarsCollisionDetection : MonoBehaviour
{
    Component[] WheelScript;
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "MiniBus")
        {
            gameObject.GetComponent<Way_Points>().enabled = false;
            WheelScript = gameObject.GetComponentsInChildren<WheelsRpm>();


            foreach (Component c in WheelScript)
            {
                Destroy(c);
                // Logs once per destroyed component.
                Debug.Log("SawatHit");
            }
        }
    }
    void Start()
    {

    }

    void Update()
    {

    }
}
