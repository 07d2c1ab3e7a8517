/*
 * Shows this object's mesh during the level-select states only when the UserLoadSave component on
 * CameraObj records a star for this level, and hides it in every other state.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarAppear : MonoBehaviour 
{
	public GameObject CameraObj;
	public int level;
	
	void Update () 
	{
		if(Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
		{
			// level indexes hasStar directly, so it must lie within that array's range; the
			// enabled checks mean the renderer is only written when its visibility has to change.
			if(CameraObj.GetComponent<UserLoadSave>().hasStar[level] == true && GetComponent<MeshRenderer>().enabled == false)
			{
				GetComponent<MeshRenderer>().enabled = true;
			}
			else if(CameraObj.GetComponent<UserLoadSave>().hasStar[level] == false && GetComponent<MeshRenderer>().enabled == true)
			{
				GetComponent<MeshRenderer>().enabled = false;
			}
		}
		else if(GetComponent<MeshRenderer>().enabled == true)
		{
			GetComponent<MeshRenderer>().enabled = false;
		}
	}
}
