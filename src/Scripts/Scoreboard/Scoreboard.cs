/*
 * Shows this object's mesh only while the game state is one of the scoreboard phases, and hides it
 * in every other state. While it is shown, it reads the linked SheepCounter and picks sprite 5
 * when the count is 12, or sprite 22 otherwise.
 */
using UnityEngine;

public class Scoreboard : MonoBehaviour
{
	GameObject CameraObj;
	public GameObject SheepCounterObj;

	void Start()
	{
	}
	
	void FixedUpdate()
	{
		if(Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "waitfadescoreboard" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
		{
			if(GetComponent<MeshRenderer>().enabled == false)
			{
				GetComponent<MeshRenderer>().enabled = true;
			}
			
			// Each swap only fires from the opposite id, so a sprite set to any id other than 5 or
			// 22 is left untouched.
			if		(SheepCounterObj.GetComponent<SheepCounter>().sheepCounter == 12)
			{
				if(GetComponent<tk2dSprite>().spriteId == 22)
				{
					GetComponent<tk2dSprite>().spriteId = 5;
				}
			}
			else
			{
				if(GetComponent<tk2dSprite>().spriteId == 5)
				{
					GetComponent<tk2dSprite>().spriteId = 22;
				}
			}
		}
		else if(GetComponent<MeshRenderer>().enabled == true)
		{
			GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
