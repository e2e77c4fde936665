/*
 * Tilts the object from mouse and keyboard input each frame, easing roll and pitch back toward
 * zero when input stops. It also moves the object forward along local z while Vertical is positive
 * and returns it toward the origin otherwise. Roll is clamped to clampRot and pitch to a sixth of
 * that.
 */
using UnityEngine;

public class RelativeMovement : MonoBehaviour
{

	public float clampRot;
	private float rotationZ;
	public float clampFor;
	private float rotationY;


	// Update is called once per frame
	void Update ()
	{
		if (Input.GetAxis ("Mouse X") != 0) {
			rotationZ += Input.GetAxis ("Mouse X")/4;
		} else if (Input.GetAxis ("Mouse X") == 0) {
			// With the mouse idle, roll steps back 0.05 per frame until within 0.5, then snaps to
			// zero; for example, 0.53 becomes 0.48, then 0.
			if (rotationZ > 0.5) {
				rotationZ -= 0.05f;
			} else if (rotationZ < -0.5) {
				rotationZ += 0.05f;
			} else {
				rotationZ = 0;
			}
		}

		if (Input.GetAxis ("Horizontal") != 0) {
			rotationZ += Input.GetAxis ("Horizontal");

		} else if (Input.GetAxis ("Horizontal") == 0) {
			// This runs whenever the Horizontal axis is zero, even while the mouse moves, pulling
			// roll back 0.5 per frame.
			if (rotationZ > 0.5) {
				rotationZ -= 0.5f;				
			} else if (rotationZ < -0.5) {
				rotationZ += 0.5f;
			}else {
				rotationZ = 0;
			}
		}

		rotationZ = Mathf.Clamp (rotationZ, -clampRot, clampRot); 

		if (Input.GetAxis ("Mouse Y") != 0) {
			rotationY += Input.GetAxis ("Mouse Y")/8;
		
		} else if (Input.GetAxis ("Mouse Y") == 0) {
			if (rotationY > 0.5) {
				rotationY -= 0.05f;
			} else if (rotationY < -0.5) {
				rotationY += 0.05f;
			} else {
				rotationY = 0;
			}
		}

		// For example, a clampRot of 30 limits pitch to ±5.
		rotationY = Mathf.Clamp (rotationY, -clampRot / 6, clampRot / 6); 

		// Only x and z are driven here; the current y angle is kept.
		transform.localEulerAngles = new Vector3 (-rotationY, transform.localEulerAngles.y, -rotationZ);

	

		if (Input.GetAxis ("Vertical") >  0) {
			if (transform.localPosition.z < clampFor) {
				transform.Translate (0, 0, Input.GetAxis ("Vertical")/2);
			}
		} else if (transform.localPosition.z > 0.5) {
			transform.Translate (0, 0, -0.25f);
		} else if(transform.localPosition.z < 0.5) {
			// This reset also zeroes local x and y, not just z.
			transform.localPosition = new Vector3 (0, 0, 0);
		}
	}

}
