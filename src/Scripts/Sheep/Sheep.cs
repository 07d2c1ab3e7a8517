/*
 * Moves one sheep across the ground plane and passes its heading and walking flag to SheepAnim
 * each physics step. Every 0.8 seconds it decides whether to walk: if the sheepdog is within 9
 * units and still moving, and SheepHerding lists this sheep, the sheep heads away from the dog
 * along the line from the dog through the herd centre. A cow scatter trigger drives it away from
 * the cow for a while. A pen trigger limits its heading and counts it in once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sheep : MonoBehaviour
{
	float distanceLightHerding = 9.0f;
	float maxVelocityMagnitude = 5.25f;
	float stopStart = 0.8f;

	public enum goal
	{
		none,
		backwardLeft,
		backwardRight,
		forwardLeft,
		forwardRight
	}
	
	GameObject SheepdogObj;
	GameObject SheepCounterObj;
	public GameObject BalloonObj;
	
	SheepHerding ControlSheepHerding;
	
	GameObject CameraObj;
	
	public GameObject CowObj;
	
	tk2dSpriteAnimator anim;
	tk2dSprite sprite;
	
	public AudioSource SheepIn;
	public AudioSource SheepBaa;
	
	int calculatedDirection;
	
	public int direction;
		
	public bool walking;
	public bool scatter;
	
	Vector3 velocity;
	
	public float baaTimer;
	
	float stopStartTimer;
	
	public float scatterTimer;
	
	float beginAnimTimer;
	
	bool finished;
	
	public goal goalEntered;
	
	void Start()
	{
		CameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		
		SheepCounterObj = GameObject.FindGameObjectWithTag("sheepcounter");
		
		ControlSheepHerding = CameraObj.GetComponent<SheepHerding>();
		
		anim = GetComponent<tk2dSpriteAnimator>();
		sprite = GetComponent<tk2dSprite>();
	
		// The start facing comes from the idle animation. FlipX mirrors the east-side sprites to
		// the west, so a flipped SheepIdleEast gives 270.
		if		(anim.IsPlaying("SheepIdleNorth"))
		{
			direction = 0;
		}
		
		if		(anim.IsPlaying("SheepIdleNorthEast"))
		{
			if(sprite.FlipX == false)
			{
				direction = 45;
			}
			else
			{
				direction = 315;
			}
		}
		
		if		(anim.IsPlaying("SheepIdleEast"))
		{
			if(sprite.FlipX == false)
			{
				direction = 90;
			}
			else
			{
				direction = 270;
			}
		}
		
		if		(anim.IsPlaying("SheepIdleSouthEast"))
		{
			if(sprite.FlipX == false)
			{
				direction = 135;
			}
			else
			{
				direction = 225;
			}
		}
		
		if		(anim.IsPlaying("SheepIdleSouth"))
		{
			direction = 180;
		}
		
		stopStartTimer = Random.Range(0.0f, 1.75f);
		baaTimer = Random.Range(0.0f, 50.0f);
		
		// SheepAnim gets this facing now. The random facing chosen below reaches it on the first
		// FixedUpdate.
		GetComponent<SheepAnim>().direction = direction;
		GetComponent<SheepAnim>().walking = walking;
		
		SheepdogObj = GameObject.FindGameObjectWithTag("sheepdog");
		
		float angle = Random.Range(0.0f, 359.99f);
		
		direction = SnapToAngle(angle);
		
		beginAnimTimer = Random.value * 3.5f;
	}

	void FixedUpdate()
	{
		// The idle animation restarts from frame 4 once, when the random delay runs out.
		if(beginAnimTimer > 0.0f)
		{
			beginAnimTimer -= Time.deltaTime;
			
			if(beginAnimTimer < 0.0f)
			{
				anim.PlayFromFrame(4);
			}
		}

		float distanceTo = Vector3.Distance(new Vector3(transform.position.x, 0.0f, transform.position.z), new Vector3(SheepdogObj.transform.position.x, 0.0f, SheepdogObj.transform.position.z));
		
		// Walking decisions happen only when this timer goes negative, which is every stopStart
		// seconds. In between, direction and walking keep their values.
		if(stopStartTimer < 0.0f)
		{
			stopStartTimer = stopStart;
			
			if(distanceTo < distanceLightHerding && SheepdogObj.GetComponent<Sheepdog>().noWalking == false)
			{
				if(ControlSheepHerding.IsSheepListed(this.gameObject) && distanceTo < distanceLightHerding)
				{
					Vector3 directionToHerdPos = new Vector3(SheepdogObj.transform.position.x, 0.0f, SheepdogObj.transform.position.z) - ControlSheepHerding.HerdPosition;
					
					// Atan2(x, z) gives the heading of the herd-to-dog vector, with 0 along +Z.
					// Adding 360 below 180 and then subtracting 180 reverses it. For example, a
					// dog due north of the herd (0) makes the sheep face 180.
					float directionToAngle = (Mathf.Atan2(directionToHerdPos.x, directionToHerdPos.z) * Mathf.Rad2Deg);
					
					if(directionToAngle < 180.0f)
					{
						directionToAngle += 360.0f;
					}
					
					float calculatedAngle = directionToAngle - 180.0f;
					
					if(calculatedAngle < 0)
					{
						calculatedAngle += 360.0f;
					}
				
					calculatedDirection = SnapToAngle(calculatedAngle);
					
					direction = calculatedDirection;
					
					walking = true;
				}
			}
			else
			{
				walking = false;
			}
		}
		
		if(goalEntered != goal.none)
		{	
			direction = SnapToLimitedAngles(direction);
		}
		else if(scatter == true)
		{
			// After the same reversal, the sheep faces directly away from the cow. It moves at 3.5
			// units/s until scatterTimer runs out.
			Vector3 directionToCow = new Vector3(CowObj.transform.position.x, 0.0f, CowObj.transform.position.z) - new Vector3(transform.position.x, 0.0f, transform.position.z);
			
			float directionToAngle = (Mathf.Atan2(directionToCow.x, directionToCow.z) * Mathf.Rad2Deg);

			if(directionToAngle < 180.0f)
			{
				directionToAngle += 360.0f;
			}
			
			float calculatedAngle = directionToAngle - 180.0f;
			
			if(calculatedAngle < 0)
			{
				calculatedAngle += 360.0f;
			}
		
			calculatedDirection = SnapToAngle(calculatedAngle);
			
			direction = calculatedDirection;
			
			scatter = true;
			
			if(scatterTimer > 0.0f)
			{
				scatterTimer -= Time.deltaTime;
		
				velocity = Quaternion.Euler(0.0f,direction,0.0f) * (Vector3.forward * 3.5f);
				
				this.transform.position += velocity * Time.deltaTime;
			}
			else
			{
				scatter = false;
			}
		}
		
		if(walking == true)
		{
			// Speed is 2.5 × 9 / distance: 2.5 at 9 units, 5.0 at 4.5, and 7.5 at 3, which is
			// clamped to 5.25. When both the scatter and walking flags are set, both moves apply
			// in the same step.
			velocity = Quaternion.Euler(0.0f,direction,0.0f) * (Vector3.forward * 2.5f) * (distanceLightHerding / distanceTo);
			
			if(velocity.magnitude > maxVelocityMagnitude)
			{
				velocity = velocity.normalized * maxVelocityMagnitude;
			}
			
			this.transform.position += velocity * Time.deltaTime;
		}
	
		GetComponent<SheepAnim>().direction = direction;
		GetComponent<SheepAnim>().walking = walking;
		
		if(scatter == true)
		{
			GetComponent<SheepAnim>().walking = true;
		}
		
		stopStartTimer -= Time.deltaTime;
		
		// The bleat timer gains 2 per second, or 6 within 10 units of the dog. It therefore
		// reaches 50 about every 25 seconds when far off and about every 8.3 seconds nearby.
		baaTimer += Time.deltaTime * 2.0f;
		
		if		(distanceTo < 10.0f)
		{
			baaTimer += Time.deltaTime * 4.0f;
		}
		
		if(baaTimer > 50.0f)
		{
			baaTimer = 0.0f;
			
			// The int overload of Random.Range excludes its upper bound, so rand is 7, 8 or 9 and
			// the pitch is 0.875, 1.0 or 1.125.
			int rand = Random.Range(7,10);

			if(distanceTo < 10.0f)
			{
				SheepBaa.volume = 0.6f;
			}
			else
			{
				SheepBaa.volume = 0.3f;
			}
			
			SheepBaa.pitch = rand * 0.125f;
			
			if(CameraObj.GetComponent<Constants>().state != "loading" && CameraObj.GetComponent<Constants>().state != "adlevelstart" && CameraObj.GetComponent<Constants>().state != "adlevelfinished" && CameraObj.GetComponent<Constants>().state != "pausebeforelevel" && CameraObj.GetComponent<Constants>().state != "loadingtutorial")
			{
				SheepBaa.Play();
			}
		}
	}
	
	/// <summary>
	/// Rounds to the nearest multiple of 45 between 0 and 360 by finding the open 45-degree sector
	/// that holds the angle; the exact midpoint rounds down. For example, 100 gives 90 and 350
	/// gives 360. An angle exactly on a multiple of 45 matches no sector and returns 0.
	/// </summary>
	int SnapToAngle(float angle)
	{
		int tempAngle = 0;
	
		for(float angleSnap = 0.0f; angleSnap < 360.0f; angleSnap += 45.0f)
		{
			float angleSnapTemp = angleSnap + 45.0f;
			
			if(angle > angleSnap && angle < angleSnapTemp)
			{
				
				if(angle > (angleSnap + 22.5f))
				{
					tempAngle = (int)angleSnapTemp;
				}
				else
				{
					tempAngle = (int)angleSnap;
				}
			}
		}
		
		return tempAngle;
	}
	
	/// <summary>
	/// This runs every physics step while the sheep overlaps a trigger, so goalEntered and
	/// scatterTimer keep being refreshed.
	/// </summary>
	void OnTriggerStay(Collider collision)
	{
		if			(collision.gameObject.tag == "penbackwardleft")
		{
			goalEntered = goal.backwardLeft;
		}
		
		if			(collision.gameObject.tag == "penbackwardright")
		{
			goalEntered = goal.backwardRight;
		}
		
		if			(collision.gameObject.tag == "penforwardleft")
		{
			goalEntered = goal.forwardLeft;
		}
		
		if			(collision.gameObject.tag == "penforwardright")
		{
			goalEntered = goal.forwardRight;
		}
		
		// finished limits the count to once per sheep. A contact outside the playing state counts
		// nothing and leaves finished false.
		if(finished == false)
		{
			if		(collision.gameObject.tag == "penbackwardleft" || collision.gameObject.tag == "penbackwardright" || collision.gameObject.tag == "penforwardleft" || collision.gameObject.tag == "penforwardright")
			{
				if(CameraObj.GetComponent<Constants>().state == "playing")
				{
					SheepCounterObj.GetComponent<SheepCounter>().sheepCounter = SheepCounterObj.GetComponent<SheepCounter>().sheepCounter + 1;
					finished = true;
					SheepIn.Play();
					CameraObj.GetComponent<Constants>().BonusTime(1);
					
					Instantiate(BalloonObj, new Vector3(transform.position.x, transform.position.y + 0.75f, transform.position.z), Quaternion.Euler(45.0f,0.0f,0.0f));
				}
			}
		}
		
		if(collision.gameObject.tag == "cowscatter")
		{	
			CowObj = collision.gameObject.GetComponent<CowScatter>().cowParent;
			
			scatter = true;
			
			scatterTimer = 1.5f;
		}
	}
	
	/// <summary>
	/// Limits a heading for the entered pen. A is the pen's centre heading, and B and C lie 45
	/// degrees either side. The angle is kept only if it is strictly within 45 degrees of A and
	/// also of B or C. Otherwise the nearer of B and C is returned, with ties going to C. With
	/// forwardLeft (A 45, B 0, C 90), 270 gives 0. A heading of 45 itself is exactly 45 from both
	/// neighbours, so it gives 90.
	/// </summary>
	int SnapToLimitedAngles(int angle)
	{
		int angleForAToFix;
	
		switch(goalEntered)
		{
			case goal.backwardLeft:
				angleForAToFix = 135;
				break;
			case goal.backwardRight:
				angleForAToFix = 315;
				break;
			case goal.forwardLeft:
				angleForAToFix = 45;
				break;
			case goal.forwardRight:
				angleForAToFix = 225;
				break;
			default:
				angleForAToFix = 0;
				break;
		}
		
		Quaternion B = Quaternion.AngleAxis((angleForAToFix - 45.0f), Vector3.up);
		Quaternion C = Quaternion.AngleAxis((angleForAToFix + 45.0f), Vector3.up);
		
		Quaternion A = Quaternion.AngleAxis((angleForAToFix), Vector3.up);
		
		Quaternion toFix = Quaternion.AngleAxis((angle), Vector3.up);
		
		float subtractB = Quaternion.Angle(toFix, B);
		float subtractC = Quaternion.Angle(toFix, C);
		
		float subtractA = Quaternion.Angle(toFix, A);

		if((subtractB < 45.0f && subtractA < 45.0f) || (subtractC < 45.0f && subtractA < 45.0f))
		{
			return angle;
		}
		else
		{
			if(subtractB < subtractC)
			{
				return ((int)B.eulerAngles.y);
			}
			else
			{
				return ((int)C.eulerAngles.y);
			}
		}
	}
}
