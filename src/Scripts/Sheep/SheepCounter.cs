/*
 * Holds the count of sheep gathered in a level, shows it as text such as "7/12", and hides that
 * text and the child mesh outside the level states. It resets the count to zero during fadetolevel
 * and calls SetLevelComplete once the count reaches 12 while the state is playing.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheepCounter : MonoBehaviour
{
	public int sheepCounter;
	
	Text CountText;

	void Start ()
	{
		CountText = GetComponent<Text>();
	}

	void FixedUpdate()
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
			sheepCounter = 0;
		}
	
		CountText.text = sheepCounter + "/12";
		
		if(sheepCounter == 12 && Constants.Game.state == "playing")
		{
			Constants.Game.SetLevelComplete();
		}
	}
}
