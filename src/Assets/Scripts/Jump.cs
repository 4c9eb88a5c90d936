/*
 * Launches the player at JumpPreview.target and places it on what it reaches. Releasing
 * Controls.jump while previewing starts a jump. While isJumping is set, JumpToTarget re-aims the
 * Rigidbody velocity at the target every frame. Entering that target's trigger calls Possess,
 * which moves the player onto it, stops it, makes it the new startingObj and re-enables
 * previewing. Player also calls Possess to respawn. JumpPreview and CameraCulling read these
 * static flags.
 */
using UnityEngine;

public class Jump : MonoBehaviour
{
    public GameObject cameraObj;
    public GameObject deerMeshs;
    float jumpSpeed = 15.0f;
    Rigidbody rb;
    public static bool isJumping = false;
    public static bool isJumpPreview = true;
    public static GameObject startingObj;
    void Start()
    {
        startingObj = GameObject.Find("Sphere");
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isJumping) {
            if (!isJumpPreview){ 
                isJumpPreview = true;
            }
            if (Input.GetKeyUp(Controls.jump) && isJumpPreview && JumpPreview.target != null) {
                isJumpPreview = false;
                JumpToTarget();
            }
        }
        else {
            JumpToTarget();
        }
    }

    void JumpToTarget() {
        deerMeshs.SetActive(true);
        if (!isJumping) {
            // The offset is applied only on the first frame of a jump, before isJumping is set.
            transform.position -= transform.up*0.5f;
        }
        isJumping = true;
        Vector3 targetDir = (JumpPreview.target.transform.position - transform.position).normalized;
        rb.velocity = targetDir * jumpSpeed;
        transform.rotation = Quaternion.LookRotation(targetDir);
    }

    public void Possess(GameObject possessedObj) {
        transform.position = possessedObj.transform.position;
        rb.velocity = Vector3.zero;
        startingObj = possessedObj;
        deerMeshs.SetActive(false);
        isJumping = false;
        isJumpPreview = true;
    }

    void OnTriggerEnter(Collider other) {
        if ((other.gameObject.layer == 3 || other.gameObject.layer == 6) && other.gameObject == JumpPreview.target) {
            Possess(other.gameObject);
        }
    }
}
