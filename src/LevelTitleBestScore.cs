/*
 * In the four level-select states, writes the stored best score for currentLevel, read from
 * UserLoadSave on Constants.Game. It writes "???" when level 0 is selected. Outside those states
 * the text keeps its last value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitleBestScore : MonoBehaviour
{

	GameObject CameraObj;
	
	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        if (Constants.Game.currentLevel != 0) {
        GetComponent<Text>().text = "" + Constants.Game.GetComponent<UserLoadSave>().bestLevelScores[Constants.Game.currentLevel];
        } else {
        GetComponent<Text>().text = "???";
        }
        }
    }
}
