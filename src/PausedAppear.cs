/*
 * Shows this mesh while pauseState is "paused" and hides it otherwise. The renderer is written
 * only when its flag must change.
 */
using UnityEngine;

public class PausedAppear : MonoBehaviour
{
	GameObject CameraObj;
	 
    void Update()
    {
    if (Constants.Game.pauseState == "paused") {
            
            if (GetComponent<MeshRenderer>().enabled == false) {
                GetComponent<MeshRenderer>().enabled = true;          
                }
            } else if (GetComponent<MeshRenderer>().enabled == true) {
                GetComponent<MeshRenderer>().enabled = false; 
            }
    }
}
