/*
 * Each physics step, computes the signed yaw angle from the flattened player direction to this
 * object's back. It then rotates 0.3 degrees in that angle's sign, but only when the angle is
 * outside ±5 degrees.
 */
using UnityEngine;

public class Hedgehog : MonoBehaviour
{
    GameObject player;
    float rotationSpeed = 0.3f;
    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Player>().gameObject;
    }

    void FixedUpdate()
    {
        Vector3 playerDir = player.transform.position - transform.position;
        playerDir = new Vector3(playerDir.x, 0, playerDir.z);
        float angle = Vector3.SignedAngle(playerDir, -transform.forward, Vector3.up);
        if (angle > 5)
        {
            transform.Rotate(Vector3.up, rotationSpeed);
        }
        else if (angle < -5)
        {
            transform.Rotate(Vector3.up, -rotationSpeed);
        }
    }
}
