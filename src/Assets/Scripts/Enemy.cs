using UnityEngine;

public class Enemy : MonoBehaviour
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
    /// Destroyed when the player leaves its trigger, not on entry.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.GetComponent<Player>() != null) {
            Destroy(gameObject);
        } 
    }
}
