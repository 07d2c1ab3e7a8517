/*
 * Every physics tick, shows this button only while the game state is "playing" or "fadetolevel",
 * and picks one of two sprites depending on whether the map is on.
 */
using UnityEngine;

public class ButtonMap : MonoBehaviour
{
	private void FixedUpdate ()
	{
		if (Constants.Game.state == "playing" || Constants.Game.state == "fadetolevel")
		{
			// The renderer is written only when its state differs.
			if (!GetComponent<MeshRenderer>().enabled)
			{
				GetComponent<MeshRenderer>().enabled = true;
			}

			if (Constants.Game.mapOn)
			{
				GetComponent<tk2dSprite>().spriteId = 45;
			}
			else
			{
				GetComponent<tk2dSprite>().spriteId = 44;
			}
		}
		else
		{
			if (GetComponent<MeshRenderer>().enabled)
			{
				GetComponent<MeshRenderer>().enabled = false;
			}
		}

	}
	
}
