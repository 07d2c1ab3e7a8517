/*
 * Writes "LEVEL " followed by the current level number, or "LEVEL ?" for level 0. It does this
 * only in the fade-in and plain level-select states; elsewhere the text is left as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTitleNumber : MonoBehaviour
{

	GameObject CameraObj;
	
	void Start ()
    {
	}
	 
    void FixedUpdate()
    {
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect")
        {
        if (Constants.Game.currentLevel == 0) {
        GetComponent<Text>().text = "LEVEL ?";
        } else {
        GetComponent<Text>().text = "LEVEL " + Constants.Game.currentLevel;
        }
        }
    }
}
