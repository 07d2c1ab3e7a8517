/*
 * Shows the title menu mesh in the title states and slides it upward out of view on
 * "titlemenufadesystemmenu". "titlemenufadein" resets it to the origin and sets the timer.
 */
using UnityEngine;

public class TitleMenu : MonoBehaviour 
{
	float fadeTimer;
	float timerMark;

	void Update () 
	{
		if(Constants.Game.state == "titlemenufadein")
		{
			GetComponent<RectTransform>().localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			fadeTimer = 2.0f;
		}
		
		if(Constants.Game.state == "titlemenufadein" || Constants.Game.state == "titlemenuactive" || Constants.Game.state == "titlemenufadesystemmenu")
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

		if(Constants.Game.state == "titlemenufadesystemmenu")
		{
			fadeTimer = fadeTimer - Time.deltaTime;
			
			// fadeTimer starts at 2, so this test already holds on the first frame and the slide
			// begins at once.
			if(fadeTimer < 4.0f)
			{
				// Movement stops once y passes 520, short of the 540 target; at 1.8 per second the
				// lerp passes 520 after about 0.53 seconds.
				if(GetComponent<RectTransform>().localPosition.y < 520.0f)
				{
					timerMark = timerMark + Time.deltaTime * 1.8f;
					float lerped = Mathf.Lerp(0.0f, 540.0f, timerMark);
					GetComponent<RectTransform>().localPosition = new Vector3(0.0f, lerped, 0.0f);
				}
			}
		}
	}
}
