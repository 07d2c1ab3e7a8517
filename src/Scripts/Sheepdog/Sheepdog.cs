/*
 * Walks or runs the sheepdog towards the control pointer along 45-degree headings. RunToTarget
 * splits the straight path into two legs along the two nearest headings. FixedUpdate then spends
 * the legs in order and stops once both are used up. noWalking becomes true after the dog has
 * stood still for over a second, and Sheep reads it to stop reacting to the dog.
 */
using UnityEngine;

public class Sheepdog : MonoBehaviour
{
	float speedwalking = 4.25f;
	float speedrunning = 7.5f;
	
	GameObject CameraObj;
	GameObject controlsObj;

	public int direction = 90;
		
	float directionPrimary;
	float directionSecondary;
	
	float distancePrimary;
	float distanceSecondary;
	
	public bool walking;
	public bool running;
	
	public bool noWalking;
	
	public Vector3 velocity;
	
	float speed;
	
	float noWalkingTimer = 1.0f;
	
	void Start()
	{
		controlsObj = GameObject.Find("Control Pointer");
		
		direction = 180;
	}
	
	void FixedUpdate()
	{
		if(walking == false)
		{
			noWalkingTimer -= Time.deltaTime;
			if(noWalkingTimer < 0.0f)
			{
				noWalking = true;
			}
		}
		else
		{
			noWalkingTimer = 1.0f;
			noWalking = false;
		}
		
		if(running == true)
		{
			speed = speedrunning;
		}
		else
		{
			speed = speedwalking;
		}
		
		if(walking == true)
		{
			// Each leg's length shrinks by the distance travelled. The step that finds both legs
			// spent clears the flags but still moves once along the last heading.
			if(distancePrimary > 0.0f)
			{
				direction = Mathf.RoundToInt(directionPrimary);
				
				distancePrimary -= speed * Time.deltaTime;
			}
			else if(distanceSecondary > 0.0f)
			{
				direction = Mathf.RoundToInt(directionSecondary);
				
				distanceSecondary -= speed * Time.deltaTime;
			}
			else
			{
				walking = false;
				running = false;
			}
		
			velocity = Quaternion.Euler(0.0f,direction,0.0f) * Vector3.forward;
			this.transform.position += velocity * speed * Time.deltaTime;
		}
		
		if(Constants.Game.state == "tutorialidle")
		{
			walking = false;
			running = false;
			
			distancePrimary = 0.0f;
			distanceSecondary = 0.0f;
		}
		
		GetComponent<SheepdogAnim>().direction = direction;
		GetComponent<SheepdogAnim>().walking = walking;
		GetComponent<SheepdogAnim>().running = running;
	}
	
	public void RunToTarget(bool run)
	{
		// The target is 0.75 units in +Z from the pointer, measured on the ground plane.
		float distanceTo = Vector3.Distance(new Vector3(transform.position.x, 0.0f, transform.position.z), new Vector3(controlsObj.transform.position.x, 0.0f, controlsObj.transform.position.z + 0.75f));
		
		Vector3 directionTo = new Vector3(controlsObj.transform.position.x, 0.0f, controlsObj.transform.position.z + 0.75f) - new Vector3(transform.position.x, 0.0f, transform.position.z);
		
		float directionToAngle = (Mathf.Atan2(directionTo.x, directionTo.z) * Mathf.Rad2Deg);
		
		SetWaypathAnglesAndDistance(directionToAngle, distanceTo);
		
		walking = true;
		if(run == true)
		{
			running = true;
		}
		else
		{
			running = false;
		}
	}
	
	/// <summary>
	/// Finds the 45-degree sector holding the heading. The nearer bound becomes the primary
	/// direction and the other the secondary. The path and the two legs form a triangle with 135
	/// degrees between the legs. With d as the deviation from the primary heading, the sine rule
	/// gives primary = D·sin(45−d)/sin135 and secondary = D·sin d/sin135. For D 10 and heading 30:
	/// primary 45, secondary 0 and d 15, giving legs of about 7.07 and 3.66. These sum to (5,
	/// 8.66), which has length 10 at 30 degrees.
	/// </summary>
	void SetWaypathAnglesAndDistance(float directionTo, float distanceTo)
	{
		float angleTemp;
		if(directionTo < 0.0f)
		{
			angleTemp = directionTo + 360.0f;
		}
		else
		{
			angleTemp = directionTo;
		}
		
		for(float i = 0.0f; i < 360.0f; i = i + 45.0f)
		{
			float j = i + 45.0f;
		
			if(angleTemp >= i && angleTemp < j)
			{
				if(angleTemp > (i + 22.5f))
				{
					directionPrimary = j;
					directionSecondary = i;
				}
				else
				{
					directionPrimary = i;
					directionSecondary = j;
				}
				
				float subtractedFromFirst = directionPrimary - angleTemp;
				float subtractedFromFirstTemp;
				if(subtractedFromFirst < 0.0f)
				{
					subtractedFromFirstTemp = -subtractedFromFirst;
				}
				else
				{
					subtractedFromFirstTemp = subtractedFromFirst;
				}
				
				float angleA = 135.0f;
				
				float angleB = 180.0f - angleA - subtractedFromFirstTemp;

				float usingTheSinusRule1 = distanceTo * Mathf.Sin(angleB * Mathf.Deg2Rad);

				float usingTheSinusRule2 = distanceTo * Mathf.Sin(subtractedFromFirstTemp * Mathf.Deg2Rad);
				
				distancePrimary = usingTheSinusRule1 / Mathf.Sin(angleA * Mathf.Deg2Rad);
				distanceSecondary = usingTheSinusRule2 / Mathf.Sin(angleA * Mathf.Deg2Rad);
				
				return;
			}
		}
	}
}
