/*
 * Zooms the tk2d camera with the scroll wheel. It also glides this object along the public move
 * vector, which is set from outside and decays a little each step.
 */
using UnityEngine;

public class MouseControl : MonoBehaviour
{
public Vector3 move = Vector3.zero;

    void FixedUpdate()
    {
        // Only the sign of the wheel counts: each scrolling step changes the size at 15 units per
        // second, shrinking it on scroll up.
        if (Input.GetAxis("Mouse ScrollWheel") > 0 )
        {
        GetComponent<tk2dCamera>().CameraSettings.orthographicSize -= 15 * Time.deltaTime;
        }
        
        if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
        GetComponent<tk2dCamera>().CameraSettings.orthographicSize += 15 * Time.deltaTime;
        }
        
        // The size is clamped from below at 14, which is the closest zoom, and has no upper limit.
        if (GetComponent<tk2dCamera>().CameraSettings.orthographicSize < 14) {
            GetComponent<tk2dCamera>().CameraSettings.orthographicSize = 14;
        }
        
        transform.position += move * 10 * Time.deltaTime;
        // The x and z parts each shrink toward zero by 0.25 per second and stop at zero instead of
        // overshooting. A move.x of 0.5 stops after 2 seconds. The y part is never damped.
        if (move.x > 0) {
        move.x -= 0.25f * Time.deltaTime;
        if (move.x < 0) {
            move.x = 0;
        }
        
        }
        if (move.x < 0) {
        move.x += 0.25f * Time.deltaTime;
        if (move.x > 0) {
        move.x = 0;
        }
        
        }
        
        if (move.z > 0) {
        move.z -= 0.25f * Time.deltaTime;
        if (move.z < 0) {
            move.z = 0;
        }
        
        }
        if (move.z < 0) {
        move.z += 0.25f * Time.deltaTime;
        if (move.z > 0) {
        move.z = 0;
        }
        
        }

    }
}
