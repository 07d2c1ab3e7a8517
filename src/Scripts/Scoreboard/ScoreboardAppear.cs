/*
 * Enables the Text component on this object during the same scoreboard states that Scoreboard
 * checks, listed in another order, and disables it in any other state. The enabled flag is only
 * written when its value differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardAppear : MonoBehaviour
{
	GameObject CameraObj;

	void Start()
	{
	}
	
	void FixedUpdate()
	{
		if(Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "waitfadescoreboard" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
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
	}
}
