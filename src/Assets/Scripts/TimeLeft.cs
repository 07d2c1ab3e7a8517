/*
 * Shows the remaining time on the scoreboard. In "waitforscoreboard" it copies TimeCounter's
 * levelTimerSeconds and formats it as m:ss, and the Text is enabled only across the scoreboard
 * states.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeLeft : MonoBehaviour 
{
	public GameObject TimeCounterObj;
	private GameObject CameraObj;
	string displaySeconds;  //to have a 0 in front of seconds if its below 10
	string displayMinutes;
	float lastTimerSeconds;
	int timerSeconds;

	void Start () 
	{
		
	}

	void Update () 
	{
		if (Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "waitfadescoreboard" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
		{
			if(GetComponent<Text>().enabled == false)
			{
				GetComponent<Text>().enabled = true;
			}
		}
		else if(GetComponent<Text>().enabled == true)
		{
			GetComponent<Text>().enabled = false;
		}
		if(Constants.Game.state == "waitforscoreboard")
		{
			// The value is captured on each frame of "waitforscoreboard" while the text is still
			// hidden, so the scoreboard states show the last value copied here.
			lastTimerSeconds = TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds;

			timerSeconds = (int)lastTimerSeconds;
			int timerSecondsClock = timerSeconds % 60;
			// This uses the same formatting as TimeCounter: 125.7 seconds gives 2 minutes and 5
			// seconds, shown as "2:05".
			int timerMinutesClock = Mathf.RoundToInt(timerSeconds / 60);
			if(timerSecondsClock < 10)
			{
				displaySeconds = "0" + timerSecondsClock.ToString();
			}
			else
			{
				displaySeconds = string.Empty + timerSecondsClock;
			}
			displayMinutes = string.Empty + timerMinutesClock;
			GetComponent<Text>().text = displayMinutes + ":" + displaySeconds;
		}
	}
}
