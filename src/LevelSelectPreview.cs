/*
 * In the four level-select states, shows the sprite named "level" plus currentLevel. It turns the
 * mesh and the box collider on together, so the preview can be both seen and clicked. When
 * currentLevel is 0, or in any other state, both are turned off.
 */
using UnityEngine;

public class LevelSelectPreview : MonoBehaviour
{
	GameObject CameraObj;
	
	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        // The name is built first but applied only for a nonzero level; level 3 gives "level3".
        string spriteName = "level" + Constants.Game.currentLevel;
        if (Constants.Game.currentLevel != 0) {
        GetComponent<tk2dSprite>().SetSprite(spriteName);
        if (GetComponent<MeshRenderer>().enabled == false) {
            GetComponent<MeshRenderer>().enabled = true;          
            }
        if (GetComponent<BoxCollider>().enabled == false) {
            GetComponent<BoxCollider>().enabled = true;          
            }
        } else {
        if (GetComponent<MeshRenderer>().enabled == true) {
            GetComponent<MeshRenderer>().enabled = false;          
            }
        if (GetComponent<BoxCollider>().enabled == true) {
            GetComponent<BoxCollider>().enabled = false;          
            }
        }
        } else {
        if (GetComponent<MeshRenderer>().enabled == true) {
            GetComponent<MeshRenderer>().enabled = false;          
            }
            if (GetComponent<BoxCollider>().enabled == true) {
            GetComponent<BoxCollider>().enabled = false;          
            }
        }
    }
}
