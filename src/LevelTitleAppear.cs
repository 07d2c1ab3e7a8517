/*
 * Shows this UI Text in the four level-select states and hides it in any other state. The text is
 * written only when its enabled flag must change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitleAppear : MonoBehaviour
{
	GameObject CameraObj;
	
	void Start ()
    {
	}	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        
        if (GetComponent<Text>().enabled == false) {
            GetComponent<Text>().enabled = true;          
            }
        } else if (GetComponent<Text>().enabled == true) {
            GetComponent<Text>().enabled = false; 
        }
    }
}
