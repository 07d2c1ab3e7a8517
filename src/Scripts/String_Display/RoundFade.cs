/*
 * Shows this object's mesh renderer only while the game is in the title menu or system menu
 * states, including their fade-in and fade-out states, and hides it in every other state.
 */
using UnityEngine;

public class RoundFade : MonoBehaviour
{
	GameObject CameraObj;

	void Start()
	{
		
	}

	void FixedUpdate()
	{
		if				(Constants.Game.state == "titlemenufadein" || Constants.Game.state == "titlemenuactive" || Constants.Game.state == "titlemenufadesystemmenu" || Constants.Game.state == "systemmenufadein" || Constants.Game.state == "systemmenu" || Constants.Game.state == "systemmenufadeplaygame" || Constants.Game.state == "systemmenufadelevelselect")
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
	}
}
