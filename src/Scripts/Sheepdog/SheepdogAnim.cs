/*
 * Picks the dog's tk2d animation each fixed step from a direction angle and a walking flag set by
 * other code, in the same way as the sheep. Eight angles plus 360 map to north, north-east, east,
 * south-east and south clips, and the western angles reuse the eastern clips with the sprite
 * mirrored. A running flag raises the clip rate after the clip has been chosen.
 */
using UnityEngine;

public class SheepdogAnim : MonoBehaviour
{
	tk2dSprite sprite;
	tk2dSpriteAnimator anim;
	bool spriteFlipH;
	
	public int direction;
	public bool walking;
	public bool running;

	Sheepdog SheepdogInfo;
	
	void Start()
	{
		sprite = GetComponent<tk2dSprite>();
		anim = GetComponent<tk2dSpriteAnimator>();
	}
	
	void FixedUpdate()
	{
		// Angles outside the nine cases start no new clip and leave spriteFlipH at its last value.
		switch(direction)
		{
			case 0:
		
				if(walking == true)
				{
					anim.Play("DogNorthWalk");
				}
				else
				{
					anim.Play("DogNorthIdle");
				}
				
				spriteFlipH = false;
		
				break;
				
			case 45:
		
				if(walking == true)
				{
					anim.Play("DogNorthEastWalk");
				}
				else
				{
					anim.Play("DogNorthEastIdle");
				}
				
				spriteFlipH = false;
		
				break;
			
			case 90:
		
				if(walking == true)
				{
					anim.Play("DogEastWalk");
				}
				else
				{
					anim.Play("DogEastIdle");
				}
				
				spriteFlipH = false;
		
				break;
		
			case 135:
		
				if(walking == true)
				{
					anim.Play("DogSouthEastWalk");
				}
				else
				{
					anim.Play("DogSouthEastIdle");
				}
				
				spriteFlipH = false;
		
				break;
					
			case 180:
		
				if(walking == true)
				{
					anim.Play("DogSouthWalk");
				}
				else
				{
					anim.Play("DogSouthIdle");
				}
				
				spriteFlipH = false;
		
				break;
				
			case 225:
		
				if(walking == true)
				{
					anim.Play("DogSouthEastWalk");
				}
				else
				{
					anim.Play("DogSouthEastIdle");
				}
				
				spriteFlipH = true;
		
				break;
			
			case 270:
		
				if(walking == true)
				{
					anim.Play("DogEastWalk");
				}
				else
				{
					anim.Play("DogEastIdle");
				}
				
				spriteFlipH = true;
		
				break;
				
			case 315:
		
				if(walking == true)
				{
					anim.Play("DogNorthEastWalk");
				}
				else
				{
					anim.Play("DogNorthEastIdle");
				}
				
				spriteFlipH = true;
		
				break;

			case 360:
		
				if(walking == true)
				{
					anim.Play("DogNorthWalk");
				}
				else
				{
					anim.Play("DogNorthIdle");
				}
				
				spriteFlipH = false;
		
				break;
		}
		
		
		// The rate is only ever set to 30 here, and only while running is true. The walking flag
		// still decides between the walk and idle clips.
		if(running == true)
		{
			anim.ClipFps = 30.0f;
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
