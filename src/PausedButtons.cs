/*
 * Turns this object's mesh collider on only while pauseState is "paused", so the pause buttons
 * take clicks only then.
 */
using UnityEngine;

public class PausedButtons : MonoBehaviour
{
	GameObject CameraObj;

	void Update()
    {
    if (Constants.Game.pauseState == "paused") {
            if (GetComponent<MeshCollider>().enabled == false) {
                GetComponent<MeshCollider>().enabled = true;          
                }
            } else if (GetComponent<MeshCollider>().enabled == true) {
                GetComponent<MeshCollider>().enabled = false; 
            }
    }
}
