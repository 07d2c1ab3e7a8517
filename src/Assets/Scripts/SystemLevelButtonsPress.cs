/*
 * Enables this object's MeshCollider only while the game state is "levelselect", so the buttons
 * respond to hits only there, and disables it in every other state.
 */
using UnityEngine;

public class SystemLevelButtonsPress : MonoBehaviour 
{
	GameObject CameraObj;
	
	void Start () 
	{
	
	}

	void FixedUpdate ()
	{
		if(Constants.Game.state == "levelselect")
		{
			if(GetComponent<MeshCollider>().enabled == false)
			{
				GetComponent<MeshCollider>().enabled = true;
			}
		}
		else if(GetComponent<MeshCollider>().enabled == true)
		{
			GetComponent<MeshCollider>().enabled = false;
		}
	}
}
