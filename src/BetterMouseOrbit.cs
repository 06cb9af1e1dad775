/*
 * Orbits the camera around target using mouse motion and the scroll wheel. Start seeds the yaw and
 * pitch from the current rotation. LateUpdate then turns those angles and the clamped distance
 * into a new rotation and position each frame, after other updates have moved the target.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class BetterMouseOrbit : MonoBehaviour {
    public Transform target;
    public float distance = 40.0f;
    public float xSpeed = 10.0f;
    public float ySpeed = 120.0f;
    public int yMinLimit = 5;
    public int yMaxLimit = 80;
    public int distanceMin = 10;
    public int distanceMax = 60;
    private float x = 0.0f;
    private float y = 0.0f;

    // Use this for initialization
    public void Start () {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        // Make the rigid body not change rotation
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
    }
 
    public void LateUpdate () {
        if (target) {
            Vector3 mousePos = Input.mousePosition;
            if(Input.GetButtonDown("Fire1")) {
                // Flipping to a top-left origin means a press within 100 pixels of the screen
                // bottom skips the whole frame.
                mousePos.y = Screen.height - mousePos.y;
                if (mousePos.y > Screen.height - 100){
                    return ;
                }
            }
            else {
                // Yaw grows with distance: Mouse X 1, xSpeed 10, distance 40 gives 8 degrees,
                // while pitch moves 1*120*0.02 = 2.4.
                x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            }
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // Scroll 0.1 at distance 40 gives 39.5, then held to 10..60.
            distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel")*5, distanceMin, distanceMax);
            
            RaycastHit hit;
            if (Physics.Linecast (target.position, transform.position, out hit)) 
            {
            }
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            Vector3 position = rotation * negDistance + target.position;
            
            transform.rotation = rotation;
            transform.position = position;
        }
    }
 
    /// <summary>
    /// Wraps once by 360, then clamps: 370 with limits 5..80 becomes 10.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
}
