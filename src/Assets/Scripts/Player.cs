using UnityEngine;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Static so hazards can call Death without a reference; holds the last Player to start.
    /// </summary>
    public static GameObject spawn;
    static GameObject player;
    static Jump jump;
    // Start is called before the first frame update
    void Start()
    {
        spawn = GameObject.Find("Sphere");
        player = gameObject;
        jump = GetComponent<Jump>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void Death() {
        Respawn();
    }

    static void Respawn() {
        jump.Possess(spawn);
    }

    void OnTriggerEnter(Collider other) {
        // Entering any layer 7 trigger kills the player.
        if (other.gameObject.layer == 7) {
            Death();
        }
    }
}
