/*
 * During the two preview states, shows the sprite named "preview" plus the current level number,
 * for example "preview4". While fadeTimer is positive it fades the sprite in with alpha equal to 1
 * minus fadeTimer, so 0.25 gives 0.75. Otherwise the sprite is fully opaque. Outside those states
 * the mesh is hidden.
 */
using UnityEngine;

public class LevelMapPreview : MonoBehaviour
{
	GameObject CameraObj;
	
	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadepreview" || Constants.Game.state == "levelselectpreview")
        {
        
        if (Constants.Game.fadeTimer > 0) {
        GetComponent<tk2dSprite>().color = new Color(1,1,1,1-Constants.Game.fadeTimer);
        } else {
        GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
        }
        
        string spriteName = "preview" + Constants.Game.currentLevel;
        GetComponent<tk2dSprite>().SetSprite(spriteName);
        if (GetComponent<MeshRenderer>().enabled == false) {
            GetComponent<MeshRenderer>().enabled = true;          
            }
        } else if (GetComponent<MeshRenderer>().enabled == true) {
            GetComponent<MeshRenderer>().enabled = false; 
        }
    }
}
