/*
 * Makes this object pressable only in the "titlemenuactive" state by turning its mesh collider on
 * there and off in every other state. The check runs each physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPlayPress : MonoBehaviour {

	void FixedUpdate () {

        if (Constants.Game.state == "titlemenuactive")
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
