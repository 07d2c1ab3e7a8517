/*
 * In three level-select states, shows the current level's start time from levelTimeStart as
 * minutes and seconds. The seconds are padded to two digits. It shows "???" instead when level 0
 * is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitleTime : MonoBehaviour
{
	GameObject CameraObj;
	string displaySeconds;
	string displayMinutes;
	float levelTimerSeconds;

	void Start ()
    {
	}
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel")
        {
        levelTimerSeconds = Constants.Game.levelTimeStart[Constants.Game.currentLevel];
        
        // Fractions are dropped first, so 125.7 becomes 125. That leaves 5 seconds over and 2
        // minutes by integer division, shown as "2:05". The division happens before RoundToInt, so
        // the rounding changes nothing.
        int numberOfSeconds = (int)levelTimerSeconds;
        int secondsLeft = numberOfSeconds % 60;
        int numberOfMinutes = Mathf.RoundToInt(numberOfSeconds / 60);
        
        if (secondsLeft < 10) {
        displaySeconds = "0" + secondsLeft;
        } else {
        displaySeconds = "" + secondsLeft;
        }
        
        displayMinutes = "" + numberOfMinutes;
        if (Constants.Game.currentLevel != 0) {
        GetComponent<Text>().text = displayMinutes + ":" + displaySeconds;
        } else {
        GetComponent<Text>().text = "???";
        }
        }
    }
}
