/*
 * Draws this object's mesh only in the "titlemenuactive" state and hides it in every other state.
 * The check runs each physics step, and the flag is written only when it differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPlay : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }
	
	void FixedUpdate () {

        if (Constants.Game.state == "titlemenuactive")
        {
            if(GetComponent<MeshRenderer>().enabled==false)
            {
                GetComponent<MeshRenderer>().enabled = true;
            }
        }
        else
        {
            if (GetComponent<MeshRenderer>().enabled == true)
            {
                GetComponent<MeshRenderer>().enabled = false;
            }
        }
	}
}
