/*
 * Runs the level countdown and shows it as m:ss. On "fadetolevel" it loads levelTimerSeconds from
 * currentLevelTimerSeconds, and during "playing" it counts down and calls
 * Constants.Game.SetGameOver when time runs out. The text and the child mesh are shown only in the
 * in-level states, and other scripts read levelTimerSeconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour 
{
	private Text CountText;
	public float currentLevelTimerSeconds;
	public float levelTimerSeconds;
	private int timerSeconds;
	private int timerSecondsClock;//for clock to be displayed correctly
	private int timerMinutesClock;//for clock to be displayed correctly
	private string displaySeconds;  //to have a 0 in front of seconds if its below 10
	private string displayMinutes;

	void Start () 
	{
		CountText = GetComponent<Text>();
	}

	void FixedUpdate ()
	{
		if(Constants.Game.state == "fadetolevel" || Constants.Game.state == "start" || Constants.Game.state == "playing" || Constants.Game.state == "levelcomplete" || Constants.Game.state == "gameover")
		{
			if(CountText.enabled == false)
			{
				CountText.enabled = true;
			}

			if(GetComponentInChildren<MeshRenderer>().enabled == false)
			{
				GetComponentInChildren<MeshRenderer>().enabled = true;
			}
		}
		else
		{
			if(CountText.enabled == true)
			{
				CountText.enabled = false;
			}

			if(GetComponentInChildren<MeshRenderer>().enabled == true)
			{
				GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		if(Constants.Game.state == "fadetolevel")
		{
			// The display truncates, so adding 0.99 keeps the full starting value on screen for
			// nearly a second; 60 becomes 60.99 and shows "1:00".
			levelTimerSeconds = currentLevelTimerSeconds + 0.99f;
		}
		if(Constants.Game.state == "playing")
		{
			// Counting stops at 0.99 and game over fires there, just as the truncated display
			// reaches "0:00".
			if(levelTimerSeconds > 0.99f)
			{
				levelTimerSeconds = levelTimerSeconds - 1.0f * Time.deltaTime;
			}
			else
			{
				Constants.Game.SetGameOver();
			}
		}
		// The clamp keeps a negative value from ever reaching the display.
		if(levelTimerSeconds < 0.0f)
		{
			levelTimerSeconds = 0.0f;
		}

		// Example: 75.4 truncates to 75, giving 15 seconds and 1 minute, shown as "1:15"; 65 shows
		// as "1:05" because of the leading zero. timerSeconds / 60 is already integer division.
		timerSeconds = (int)levelTimerSeconds;
		timerSecondsClock = timerSeconds % 60;
		timerMinutesClock = Mathf.RoundToInt(timerSeconds / 60);
		if(timerSecondsClock < 10)
		{
			displaySeconds = "0" + timerSecondsClock.ToString();

		}
		else
		{
			displaySeconds = string.Empty + timerSecondsClock;
		}
		displayMinutes = string.Empty + timerMinutesClock;
		CountText.text = displayMinutes + ":" + displaySeconds;
	}
}
