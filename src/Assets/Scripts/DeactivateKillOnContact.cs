/*
 * When a collider with a Player component enters this trigger, deactivates the object assigned to
 * killOnContact.
 */
using UnityEngine;

public class DeactivateKillOnContact : MonoBehaviour
{
    public GameObject killOnContact;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other) {
        if (other.GetComponent<Player>() != null) {
            killOnContact.SetActive(false);
        }
    }
}
