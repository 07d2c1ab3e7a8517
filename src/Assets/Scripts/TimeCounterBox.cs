/*
 * Pulses the timer box sprite while playing with under 20 seconds left on the TimeCounter, and
 * keeps it at normal scale otherwise.
 */
using UnityEngine;

public class TimeCounterBox : MonoBehaviour 
{
	private GameObject CameraObj;
	public GameObject TimeCounterObj;
	private float scaleAnim;
	
	void Start () 
	{
		
	}

	
	void FixedUpdate()
	{
		// PingPong on Time.time swings between 0 and 0.125, so the sprite scale moves between 1
		// and 1.125.
		scaleAnim = Mathf.PingPong(Time.time, 0.125f);

		if(Constants.Game.state == "playing" && TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds < 20.0f)
		{
			GetComponent<tk2dSprite>().scale = new Vector3(1.0f + scaleAnim, 1.0f + scaleAnim, 1.0f + scaleAnim);
		}
		else
		{
			GetComponent<tk2dSprite>().scale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
