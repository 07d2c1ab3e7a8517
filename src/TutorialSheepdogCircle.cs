/*
 * Once active, each physics step measures from this circle to a point at the sheepdog's x, zero
 * height and z minus 0.75. Within 1.25, tutorialplaying changes to tutorialgoal.
 */
using UnityEngine;

public class TutorialSheepdogCircle : MonoBehaviour {

	GameObject SheepdogObj;

	public bool active;

	// Update is called once per frame
	void FixedUpdate () {
		if(active) {
			if (SheepdogObj == null) {
				SheepdogObj = GameObject.FindGameObjectWithTag ("sheepdog");
			}
			
			float Distance = Vector3.Distance (transform.position, new Vector3 (SheepdogObj.transform.position.x, 0.0f, SheepdogObj.transform.position.z - 0.75f));
			if (Distance < 1.25f && Constants.Game.state == "tutorialplaying") {
				Constants.Game.state = "tutorialgoal";
			}
		}
	}
}
