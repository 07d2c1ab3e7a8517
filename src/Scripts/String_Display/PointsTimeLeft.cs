/*
 * Converts the time left on the level clock into scoreboard points and shows that time as minutes
 * and seconds. On waitforscoreboard it copies the clock. Then scoreboardwait pauses for a second,
 * and scoreboardtime drains the copy and adds 20 points per whole second. Finally
 * scoreboardwaitagain pauses again, saves through UserLoadSave and moves on to scoreboardcontinue.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsTimeLeft : MonoBehaviour
{
	public GameObject TimeCounterObj;
	public GameObject TotalPointsObj;
	
	GameObject CameraObj;
	AudioSource AudioPointsCount;

	int timerSeconds;
	float lastTimerSeconds;
	int timerSecondsClock;
	int timerMinutesClock;
	
	string displaySeconds;
	string displayMinutes;
	
	float waitTimer;
	float animTimer;
	
	void Start()
	{
		AudioPointsCount = GetComponent<AudioSource>();
	}
	
	void Update()
	{
		if(Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "waitfadescoreboard" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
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
			lastTimerSeconds = TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds;
			timerSeconds = (int)TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds;
			
			waitTimer = 1.0f;
		}
		
		if(Constants.Game.state == "scoreboardwaitagain")
		{
			if(waitTimer > 0.0f)
			{
				waitTimer -= Time.deltaTime;
			}
			else
			{
				Constants.Game.GetComponent<UserLoadSave>().Save();
				
				Constants.Game.state = "scoreboardcontinue";
			}
		}
		
		if(Constants.Game.state == "scoreboardwait")
		{
			// With no seconds left the pause is skipped, and scoreboardtime then moves straight on
			// to the second pause.
			if(waitTimer > 0.0f && timerSeconds > 0)
			{
				waitTimer -= Time.deltaTime;
			}
			else
			{
				Constants.Game.state = "scoreboardtime";
			}
		}
		
		if(Constants.Game.state == "scoreboardtime")
		{
			if(timerSeconds > 0)
			{
				// Drains at 14 times real time, so 75 seconds empty in about 5.4 seconds.
				lastTimerSeconds -= Time.deltaTime * 14.0f;
				
				if((int)lastTimerSeconds < timerSeconds)
				{
					timerSeconds = (int)lastTimerSeconds;
					
					TotalPointsObj.GetComponent<TotalPoints>().points += 20;
					
					AudioPointsCount.Play();
				}
			}
			else
			{
				// The timer is set here because the scoreboardwaitagain block above has already
				// run this frame, so the countdown starts on the next frame.
				waitTimer = 1.0f;
				
				Constants.Game.state = "scoreboardwaitagain";
			}
		}
		
		timerSecondsClock = timerSeconds % 60;
			
		if(timerSecondsClock < 10)
		{
			displaySeconds = "0" + timerSecondsClock;
		}
		else
		{
			displaySeconds = string.Empty + timerSecondsClock;
		}
		
		// timerSeconds / 60 is integer division, so 75 gives 1 minute, and with 75 % 60 = 15 the
		// text reads "1:15". A value of 65 pads to "1:05".
		timerMinutesClock = (Mathf.RoundToInt(timerSeconds / 60));
		
		displayMinutes = string.Empty + timerMinutesClock;
	
		GetComponent<Text>().text = displayMinutes + ":" + displaySeconds;
	}
}
