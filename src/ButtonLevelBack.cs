/*
 * Shows this sprite during level confirm and the fades into and out of it, and hides it in every
 * other state. While fading back to level select it is drawn at 0.9 scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLevelBack : MonoBehaviour {
    private GameObject CameraObj;  // Use this for initialization
    void Start () {

    }
	
	void FixedUpdate()
    {

        if (Constants.Game.state == "levelselectfadelevelconfirm" || Constants.Game.state == "levelconfirmfadelevelselect" || Constants.Game.state == "levelconfirm" || Constants.Game.state == "levelselectfadelevel")
        {
            if (Constants.Game.state == "levelconfirmfadelevelselect")
            {
                GetComponent<tk2dSprite>().scale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else if (GetComponent<MeshRenderer>().enabled == false)
            {
                GetComponent<tk2dSprite>().scale = new Vector3(1f, 1f, 1f);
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
