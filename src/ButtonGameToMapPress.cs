/*
 * In the "playing" state, turns this object's mesh collider on while the map view is off and off
 * while the map is on. In other states the collider is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonGameToMapPress : MonoBehaviour {

	void FixedUpdate () {

        if (Constants.Game.state == "playing")
        {
            if(Constants.Game.mapOn==false)
            {
                if(GetComponent<MeshCollider>().enabled==false)
                {
                    GetComponent<MeshCollider>().enabled = true;
                }
            }
            else
            {
                if (GetComponent<MeshCollider>().enabled == true)
                {
                    GetComponent<MeshCollider>().enabled = false;
                }

            }
        }
       
		
	}
}
