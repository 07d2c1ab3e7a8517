/*
 * Shows this UI Text while pauseState is "paused" and hides it otherwise. The text is written only
 * when its flag must change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausedTextAppear : MonoBehaviour
{
	GameObject CameraObj;
	 
    void Update()
    {
        if (Constants.Game.pauseState == "paused") {
            
            if (GetComponent<Text>().enabled == false) {
                GetComponent<Text>().enabled = true;          
                }
            } else if (GetComponent<Text>().enabled == true) {
                GetComponent<Text>().enabled = false; 
            }
    }
}
