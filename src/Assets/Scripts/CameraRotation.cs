/*
 * Each physics step, turns the camera's parent by accumulated mouse input scaled by
 * Controls.sensitivity, with the cursor kept hidden and locked.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour
{
    Vector3 _LocalRotation = Vector3.zero;
    Transform _XForm_Parent;
    private void Start()
    {
	_XForm_Parent = transform.parent;
    }
    private void FixedUpdate()
    {
	Cursor.visible = false;
	Cursor.lockState = CursorLockMode.Locked;
	RotateCamera();

    }

    void RotateCamera()
    {
	_LocalRotation.x += Input.GetAxis("Mouse X") * Controls.sensitivity;
	_LocalRotation.y -= Input.GetAxis("Mouse Y") * Controls.sensitivity;
        
	Quaternion rotation = Quaternion.Euler(_LocalRotation.y, _LocalRotation.x, 0);
	// Lerp clamps t to 1, so the parent snaps straight to the target rotation.
	_XForm_Parent.rotation = Quaternion.Lerp(_XForm_Parent.rotation, rotation, 10f);
	
    }
}
