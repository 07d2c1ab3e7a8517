/*
 * Shows this sprite in the level-select states and hides it in all others. While fading to the
 * system menu it is drawn at 0.9 scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLevelMenu : MonoBehaviour {


    // Use this for initialization
    void Start () {

    }
	
	void FixedUpdate () {

        if (Constants.Game.state == "levelselect"||Constants.Game.state== "levelselectfadein"||Constants.Game.state == "levelselectfadelevel"||Constants.Game.state== "levelselectfadesystemmenu")
        {
            if (Constants.Game.state == "levelselectfadesystemmenu")
            {
                GetComponent<tk2dSprite>().scale=new Vector3(0.9f,0.9f,0.9f);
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
