using UnityEngine;
using UnityEngine.UI; //need to use to modify UI

public class TutorialText : MonoBehaviour {

	public GameObject TutorialObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(TutorialObj.GetComponent<Tutorial>().tutorialOn) {
			if(GetComponent<Text>().enabled == false) {
				GetComponent<Text>().enabled = true;
			}
		}else {
			if(GetComponent<Text>().enabled) {
				GetComponent<Text>().enabled = false;
			}
		}
	}
}
