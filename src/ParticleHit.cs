using UnityEngine;

public class ParticleHit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity calls this per collision only when the particle system has collision messages enabled.
    /// </summary>
    private void OnParticleCollision(GameObject other)
    {
        Rigidbody body = other.GetComponent<Rigidbody>();
        // Unity's object bool check also treats a destroyed Rigidbody as absent.
        if (body)
        {
            Debug.Log("Particlehit");
        }
    }
}
