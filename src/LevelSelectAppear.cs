/*
 * Shows this object's mesh in the four level-select states and hides it in any other state. The
 * renderer is written only when its enabled flag must change.
 */
using UnityEngine;

public class LevelSelectAppear : MonoBehaviour
{
	GameObject CameraObj;
	
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        
        if (GetComponent<MeshRenderer>().enabled == false) {
            GetComponent<MeshRenderer>().enabled = true;          
            }
        } else if (GetComponent<MeshRenderer>().enabled == true) {
            GetComponent<MeshRenderer>().enabled = false; 
        }
    }
}
