using UnityEngine;

public class Cow : MonoBehaviour 
{ 
	private GameObject CameraObj;
	public GameObject ScatterObj;
	public GameObject CowAlertObj;
	public GameObject BonusOrPenaltyObj;
	
	private tk2dSpriteAnimator anim;
	public int direction;
	public bool startled;
	private Vector3 velocity;
	private float mooEndTimer;
	private float beginAnimTimer;
	
	void Start () 
	{
		CameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		
		// Start Animation
		anim = GetComponent<tk2dSpriteAnimator>();
		
		//start off randomized movement
		float randomDirection = Random.Range(0.0f,1.0f);
		// Rounding a value in 0 to 1 gives 0 or 1, so cows start facing 135 or 225.
		int intDirection = Mathf.RoundToInt(randomDirection);
		direction = 135+intDirection*90;
		
		// Start and randomize seconds until the animation begins
		beginAnimTimer = (Random.value*3.5f) + 0.5f;
		
		
	}
	void FixedUpdate()
	{
		// Send Direction Information for the anim scripts to get
		GetComponent<CowAnim>().direction = direction;
		GetComponent<CowAnim>().startled = startled;
		
		// Start to play our anim after the timeout
		if(beginAnimTimer > 0.0f)
		{
			beginAnimTimer -= Time.deltaTime;
			if(beginAnimTimer < 0.0f)
			{
				anim.PlayFromFrame(0);
			}
		}
		
		// If it is startled, you do the "Mooing" and timeout of the cow faze
		if(startled)
		{
			mooEndTimer -= Time.deltaTime;
			
			// Show Alert Sprite
			if(mooEndTimer > 5.0f && CowAlertObj.GetComponent<MeshRenderer>().enabled == false)
			{
				CowAlertObj.GetComponent<MeshRenderer>().enabled = true;
				CowAlertObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			}
			if(mooEndTimer < 5.5f)
			{
				// Between 5.5 and 5.0 the alpha drops from 1 to 0. The bubble is fully shown from
				// 6.75 down to 5.5.
				float alertTimer = (mooEndTimer-5.0f)*2.0f;
				CowAlertObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,alertTimer);
			}
			
			// Turn off cow "Mooing" effect
			if(mooEndTimer < 0.0f) 
			{
				// Turning off the scatter collider ends the moo radius until the cow is startled
				// again.
				ScatterObj.GetComponent<SphereCollider>().enabled= false;
				startled = false;
			}
		}
		else
		{
			// Turn off the cow's emotion bubble sprite
			if(CowAlertObj.GetComponent<MeshRenderer>().enabled == true)
			{
				CowAlertObj.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}
	
	// If you get in a cow's mooing radius, it gets startled and you get a PENALTY AND MOO BACK
	// EXCEPT IF YOU'RE IN THE TUTORIAL MODE, THIS DISABLES PENALTY!
	void OnTriggerStay(Collider collision) 
	{
		if(collision.gameObject.tag == "sheepdog" || collision.gameObject.tag == "sheep")
		{
			// A cow only triggers again after its 6.75 second moo has run out, so contact gives
			// one penalty per startle.
			if(startled == false)
			{
				//start radius for the "Mooing" effect on the Cow's Emotion Bubble!
				ScatterObj.GetComponent<SphereCollider>().enabled= true;
				startled = true;
				mooEndTimer = 6.75f;
				
				// Penalty only while playing, not in tutorial mode
				if(CameraObj.GetComponent<Constants>().state == "playing")
				{
					CameraObj.GetComponent<Constants>().PenaltyTime();
				}
			}
		}
	}
}
