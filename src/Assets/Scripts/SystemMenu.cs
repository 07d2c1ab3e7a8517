/*
 * Shows the system menu mesh in the system-menu states and slides it into place. "titlemenufadein"
 * parks it at y -600 and sets the timer. "titlemenufadesystemmenu" then waits half a second, lerps
 * the menu up to y -60, and switches the shared state to "systemmenu".
 */
using UnityEngine;

public class SystemMenu : MonoBehaviour 
{
	GameObject CameraObj;
	float fadeTimer;
	public float fadeSpeed;
	float timerMark;

	void Start () 
	{
	
	}

	void Update () 
	{
		if (Constants.Game.state == "titlemenufadesystemmenu" || Constants.Game.state == "systemmenu" || Constants.Game.state == "systemmenufadein" || Constants.Game.state == "systemmenufadeplaygame" || Constants.Game.state == "systemmenufadelevelselect" || Constants.Game.state == "systemmenufadeexitgame")
		{
			if(GetComponent<MeshRenderer>().enabled == false)
			{
				GetComponent<MeshRenderer>().enabled = true;
			}
		}
		else if(GetComponent<MeshRenderer>().enabled == true)
		{
			GetComponent<MeshRenderer>().enabled = false;
		}
		if(Constants.Game.state == "scoreboardfadesystemmenu")
		{
			// Returning from the scoreboard snaps the menu straight to its resting height instead
			// of sliding it.
			GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -60.0f, 0.0f);
		}
		
		if(Constants.Game.state == "titlemenufadein")
		{
			GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -600.0f, 0.0f);
			fadeTimer = 3.0f;
			fadeSpeed = 1.8f;
		}

		if(Constants.Game.state == "titlemenufadesystemmenu")
		{
			fadeTimer = fadeTimer - Time.deltaTime;

			// fadeTimer starts at 3, so the slide begins after 0.5 seconds.
			if(fadeTimer < 2.5f)
			{
				if(GetComponent<RectTransform>().localPosition.y < -60.0f)
				{
					// At 1.8 per second the lerp reaches -60 after about 0.56 seconds; Mathf.Lerp
					// clamps timerMark to 1, so y cannot overshoot.
					timerMark = timerMark + Time.deltaTime * 1.8f;
					float lerped = Mathf.Lerp(-600.0f, -60.0f, timerMark);
					GetComponent<RectTransform>().localPosition = new Vector3(0.0f, lerped, 0.0f);
				}
				else
				{
					// Setting the shared state here ends this branch and hands control to the
					// "systemmenu" state.
					Constants.Game.state = "systemmenu";
				}
			}
		}
	}
}
