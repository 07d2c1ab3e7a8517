/*
 * In the scoreboard states, shows a completion text and a star only when the sheep-left countdown
 * has reached 0 and SheepCounter reports 12. In any other case, or outside those states, both the
 * text and the star are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsLevelComplete : MonoBehaviour
{
	public GameObject PointsSheepLeftObj;
	public GameObject SheepCounterObj;
	public GameObject StarObj;
	public GameObject CameraObj;
	

	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
		if (Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
        {
			// For example, a count of 11 on SheepCounter keeps the text hidden, even after the
			// countdown has finished.
			if (PointsSheepLeftObj.GetComponent<PointsSheepLeft>().sheepCounter == 0 && SheepCounterObj.GetComponent<SheepCounter>().sheepCounter == 12)
			{
				if (GetComponent<Text>().enabled == false) {
                	GetComponent<Text>().enabled = true;    
					// The star is saved into hasStar for currentLevel only on the step the text
					// turns on, so it is written once per showing. LevelSelectLocked reads these
					// flags to open later levels.
					StarObj.GetComponentInChildren<MeshRenderer>().enabled = true;      
					CameraObj.GetComponent<UserLoadSave>().hasStar[Constants.Game.currentLevel] = true;
                }
			} else {
				if (GetComponent<Text>().enabled == true) {
                	GetComponent<Text>().enabled = false;    
					StarObj.GetComponentInChildren<MeshRenderer>().enabled = false;  
                }
			}
		} else {
		if (GetComponent<Text>().enabled == true) {
        	GetComponent<Text>().enabled = false; 
			StarObj.GetComponentInChildren<MeshRenderer>().enabled = false;  
		}
		}
	}
}
