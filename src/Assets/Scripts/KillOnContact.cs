/*
 * When a Player collider enters this trigger, zeroes its Rigidbody velocity and calls
 * Player.Death, which respawns it.
 */
using UnityEngine;

public class KillOnContact : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other) {
        if (other.GetComponent<Player>() != null) {
            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            Player.Death();
        }
    }
}
