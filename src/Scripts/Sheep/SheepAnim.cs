/*
 * Drives a sheep's tk2d animation each fixed step from two public inputs set by other code: a
 * compass angle in degrees and a walking flag. Each angle picks a walk or idle clip. The western
 * angles 225, 270 and 315 reuse the south-east, east and north-east clips and mirror the sprite
 * horizontally instead.
 */
using UnityEngine;

public class SheepAnim : MonoBehaviour
{
	tk2dSprite sprite;
	tk2dSpriteAnimator anim;
	bool spriteFlipH;
	
	/// <summary>
	/// Only 0, 45, 90, 135, 180, 225, 270, 315 and 360 match a case. Any other value plays no clip
	/// and keeps the previous flip setting, since spriteFlipH is a field that persists between
	/// steps.
	/// </summary>
	public int direction;
	public bool walking;
	
	void Start()
	{
		anim = GetComponent<tk2dSpriteAnimator>();
		sprite = GetComponent<tk2dSprite>();
	}
	
	void FixedUpdate()
	{
		switch(direction)
		{
			case 0:
		
				if(walking == true)
				{
					anim.Play("SheepWalkNorth");
				}
				else
				{
					anim.Play("SheepIdleNorth");
				}
				
				spriteFlipH = false;
		
				break;
				
			case 45:
		
				if(walking == true)
				{
					anim.Play("SheepWalkNorthEast");
				}
				else
				{
					anim.Play("SheepIdleNorthEast");
				}
				
				spriteFlipH = false;
		
				break;
			
			case 90:
		
				if(walking == true)
				{
					anim.Play("SheepWalkEast");
				}
				else
				{
					anim.Play("SheepIdleEast");
				}
				
				spriteFlipH = false;
		
				break;
		
			case 135:
		
				if(walking == true)
				{
					anim.Play("SheepWalkSouthEast");
				}
				else
				{
					anim.Play("SheepIdleSouthEast");
				}
				
				spriteFlipH = false;
		
				break;
					
			case 180:
		
				if(walking == true)
				{
					anim.Play("SheepWalkSouth");
				}
				else
				{
					anim.Play("SheepIdleSouth");
				}
				
				spriteFlipH = false;
		
				break;
				
			case 225:
		
				if(walking == true)
				{
					anim.Play("SheepWalkSouthEast");
				}
				else
				{
					anim.Play("SheepIdleSouthEast");
				}
				
				spriteFlipH = true;
		
				break;
			
			case 270:
		
				if(walking == true)
				{
					anim.Play("SheepWalkEast");
				}
				else
				{
					anim.Play("SheepIdleEast");
				}
				
				spriteFlipH = true;
		
				break;
				
			case 315:
		
				if(walking == true)
				{
					anim.Play("SheepWalkNorthEast");
				}
				else
				{
					anim.Play("SheepIdleNorthEast");
				}
				
				spriteFlipH = true;
		
				break;

			// 360 is handled like 0, so an angle that has wrapped to a full turn still faces
			// north.
			case 360:
		
				if(walking == true)
				{
					anim.Play("SheepWalkNorth");
				}
				else
				{
					anim.Play("SheepIdleNorth");
				}
				
				spriteFlipH = false;
		
				break;
		}
		
		if(spriteFlipH == true)
		{
			sprite.FlipX = true;
		}
		else
		{
			sprite.FlipX = false;
		}
	}
}
