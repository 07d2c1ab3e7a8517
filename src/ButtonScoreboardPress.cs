/*
 * Enables this object's mesh collider only in the "scoreboardcontinue" state so it can take
 * presses just then; in every other state the collider is turned off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScoreboardPress : MonoBehaviour {
    private GameObject CameraObj;
    // Use this for initialization
    void Start () {

    }
	
	void FixedUpdate () {

        if (Constants.Game.state == "scoreboardcontinue")
        {
            if (GetComponent<MeshCollider>().enabled == false)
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
