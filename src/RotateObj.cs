/*
 * While the left button or a touch is held, vertical drag tilts the object about the camera's
 * right axis. Horizontal drag spins it about the camera's up axis, or rolls it about the camera's
 * forward axis when the pointer is more than hub above or below the object on screen.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {

    public Camera cam;
    float rotationSpeed;
    Vector3 speed;
    Vector3 screenPos;
    float hub;

	// Use this for initialization
	void Start () {
        // The screen position is taken only once, so the zones stay fixed if the object or camera
        // moves later.
        screenPos = cam.WorldToScreenPoint(transform.position);
        // Integer division: a screen 1080 pixels high gives 216.
        hub = Screen.height / 5;
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButton(0))
        {
            rotationSpeed = 5;
            float yAxis = Input.GetAxis("Mouse X");
            float xAxis = Input.GetAxis("Mouse Y");


            // A touch replaces the mouse axes with its raw pixel delta, which is why the speed is
            // lower.
            if (Input.touchCount > 0)
            {
                rotationSpeed = 0.5f;
                yAxis = Input.touches[0].deltaPosition.x;
                xAxis = Input.touches[0].deltaPosition.y;
            }

            // yAxis holds the horizontal drag, so speed.x is its negation.
            speed = new Vector3(-yAxis, xAxis, 0);

            transform.Rotate(cam.transform.right * speed.y * rotationSpeed, Space.World);

            if ((Input.mousePosition.y - screenPos.y) > hub || (Input.touchCount > 0 && Input.touches[0].position.y - screenPos.y > hub))
            {
                transform.Rotate(cam.transform.forward * speed.x * rotationSpeed, Space.World);
            }
            else if ((Input.mousePosition.y - screenPos.y) < (-hub) || (Input.touchCount > 0 && Input.touches[0].position.y - screenPos.y < (-hub)))
            {
                transform.Rotate(cam.transform.forward * (-speed.x) * rotationSpeed, Space.World);
            }
            else
            {
                transform.Rotate(cam.transform.up * speed.x * rotationSpeed, Space.World);
            }

        }
	}
}
