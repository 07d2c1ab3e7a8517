/*
 * From "scoreboardwaitagain" onward, shows a new-record text when the TotalPoints score beats the
 * stored best for currentLevel. It writes the new best into UserLoadSave on the step the text
 * turns on.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsNewRecord : MonoBehaviour
{

	public GameObject TotalPointsObj;
	bool newPointsRecord;
	public GameObject CameraObj;

    void FixedUpdate()
    {
		if (Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
        {

			// Once the best has been overwritten this comparison no longer holds, so the latched
			// newPointsRecord flag is what keeps the text visible.
			if (TotalPointsObj.GetComponent<TotalPoints>().points > CameraObj.GetComponent<UserLoadSave>().bestLevelScores[Constants.Game.currentLevel]) {
				newPointsRecord = true;
			}

			if (newPointsRecord == true) {
			if (GetComponent<Text>().enabled == false) {
            GetComponent<Text>().enabled = true;   	
		    CameraObj.GetComponent<UserLoadSave>().bestLevelScores[Constants.Game.currentLevel] = TotalPointsObj.GetComponent<TotalPoints>().points;
	        }
			} else {
			if (GetComponent<Text>().enabled == true) {
            GetComponent<Text>().enabled = false; 
	        }
			}
		} else {
		if (GetComponent<Text>().enabled == true) {
        GetComponent<Text>().enabled = false; 
		}
		}

		// The latch is cleared in "waitforscoreboard", so each new scoreboard compares against the
		// best score fresh.
		if (Constants.Game.state == "waitforscoreboard") {
		newPointsRecord = false;
		}
	}
}
