/*
 * Shows this button during play, level fade-in and the tutorial states while the map is off. Its
 * child collider is enabled only when the state is not tutorial fade-in, tutorial fade-out or
 * loading, so in those three states the button is visible but cannot be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPause : MonoBehaviour {

    void FixedUpdate() {

        if (Constants.Game.state == "playing" || Constants.Game.state == "fadetolevel" || Constants.Game.state == "tutorialpaused" || Constants.Game.state == "tutorialidle" || Constants.Game.state == "tutorialplaying"||Constants.Game.state=="tutorialgoal"||Constants.Game.state=="tutorialcontinue"||Constants.Game.state == "tutorialfadein"||Constants.Game.state == "tutorialfadeout" || Constants.Game.state == "loadingtutorial")
        {
            // With the map on nothing is changed here, so the renderer and collider keep whatever
            // state they already had.
            if (Constants.Game.mapOn == false)
            {
                if (GetComponent<MeshRenderer>().enabled == false)
                {
                    GetComponent<MeshRenderer>().enabled = true;
                }
                if(Constants.Game.state != "tutorialfadein" && Constants.Game.state != "tutorialfadeout" && Constants.Game.state != "loadingtutorial")
                {
                    if (GetComponentInChildren<MeshCollider>().enabled == false)
                    {
                        GetComponentInChildren<MeshCollider>().enabled = true;
                    }
                }
                
            }

        }
        else
        {
            // The renderer and the child collider are switched off together, and only while the
            // renderer is still on.
            if (GetComponent<MeshRenderer>().enabled == true)
            {
                GetComponentInChildren<MeshCollider>().enabled = false;
                GetComponent<MeshRenderer>().enabled = false;
            }
        }


    }
}
