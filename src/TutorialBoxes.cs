/*
 * Each frame, shows this object's mesh while the Tutorial component on TutorialObj reports
 * tutorialOn, and hides it otherwise.
 */
using UnityEngine;

public class TutorialBoxes : MonoBehaviour {

	public GameObject TutorialObj;

	// Update is called once per frame
	void Update () {
		if(TutorialObj.GetComponent<Tutorial>().tutorialOn) {
			if(GetComponent<MeshRenderer>().enabled == false) {
				GetComponent<MeshRenderer>().enabled = true;
			}
		}else {
			if(GetComponent<MeshRenderer>().enabled) {
				GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}
}
