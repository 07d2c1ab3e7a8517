/*
 * While active, counts tagged sheep within 8 units each physics step and switches tutorialplaying
 * to tutorialgoal when exactly six are inside.
 */
using UnityEngine;

public class TutorialSheepCircle : MonoBehaviour {

	GameObject SheepdogObj;
	GameObject[] SheepObjs;
	bool foundSheep;

	public bool active;

	// Update is called once per frame
	void FixedUpdate () {
		if(active) {
			if (!foundSheep) {
				// Looked up only once, so sheep tagged later are never counted.
				SheepObjs = GameObject.FindGameObjectsWithTag ("sheep");
				foundSheep = true;
			}
			int sheepincircle = 0;
			foreach (GameObject SheepObj in SheepObjs) {
				// The sheep's height is dropped to 0 and its z shifted back 0.75 before measuring.
				float Distance = Vector3.Distance (transform.position, new Vector3 (SheepObj.transform.position.x, 0.0f, SheepObj.transform.position.z -0.75f));
				if (Distance < 8.0f) {
					sheepincircle++;
				}
			}
			if (sheepincircle == 6 && Constants.Game.state == "tutorialplaying") {
				Constants.Game.state = "tutorialgoal";
			}
		}
	}
}
