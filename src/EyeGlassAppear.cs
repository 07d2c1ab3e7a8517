/*
 * Shows this object's mesh only during the four level-select states, and only when a level other
 * than 0 is selected. In any other state, or with level 0, the mesh is hidden. The renderer is
 * read before it is written, so its enabled flag is set only when it actually has to change.
 */
using UnityEngine;

public class EyeGlassAppear : MonoBehaviour
{
	GameObject CameraObj;
	
	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        if (Constants.Game.currentLevel != 0)
            {
            if (GetComponent<MeshRenderer>().enabled == false)
                {
                GetComponent<MeshRenderer>().enabled = true;          
                }           
            } else if (GetComponent<MeshRenderer>().enabled == true) {
            GetComponent<MeshRenderer>().enabled = false;
            }
        } else if (GetComponent<MeshRenderer>().enabled == true) {
        GetComponent<MeshRenderer>().enabled = false; 
        }
    }
}
