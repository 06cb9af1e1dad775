/*
 * Rotates this object by dragging the first touch: horizontal drag turns yaw, vertical drag turns
 * pitch, scaled by sensitivity and frame time.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Touch Look")]
public class TouchLook : MonoBehaviour {

	public float sensitivityX = 100;
	public float sensitivityY = 100;

	public bool invertY = false;
	public bool invertX = true;

	void Start () {
	}

	void Update () {
		if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Moved){ 
			Vector2 deltaPos = Input.touches[0].deltaPosition;
			float rotationX = deltaPos.x * sensitivityX * Time.deltaTime;
			// With invert set the sign is kept, otherwise the rotation is reversed.
			rotationX = invertX ? rotationX : rotationX * -1;
			float rotationY = deltaPos.y * sensitivityY * Time.deltaTime;
			rotationY = invertY ? rotationY : rotationY * -1;
			transform.localEulerAngles += new Vector3(rotationY,rotationX,0);
		}
	}
}
