/*
 * Each fixed step picks a cow animation from two public inputs. The startled flag chooses the moo
 * clip over the sleep clip. The direction value only decides whether the sprite is mirrored
 * horizontally. Every branch plays the same southeast clips, so a direction of 225 draws them
 * mirrored and any other value, 135 included, draws them unmirrored. Start must have cached the
 * animator and sprite first, because FixedUpdate uses both without checking them.
 */
using UnityEngine;

public class CowAnim : MonoBehaviour
{
	private tk2dSprite sprite;
	private tk2dSpriteAnimator anim;
    private bool spriteFlipH;
	public int direction;
	public bool startled;
	
	void Start ()
	{
		anim = GetComponent<tk2dSpriteAnimator>();
		sprite = GetComponent<tk2dSprite>();
    }
	
	void FixedUpdate ()
	{
		switch (direction) {
    
        case 135:
            if (startled) {
                anim.Play("Cow Moo Southeast");                
            } else {
                anim.Play("Cow Sleep Southeast");
            }
            spriteFlipH = false;
        break;
        
        case 225:
            if (startled) {
                anim.Play("Cow Moo Southeast");                
            } else {
                anim.Play("Cow Sleep Southeast");
            }
            spriteFlipH = true;
        break;
        
        default:
            if (startled) {
                anim.Play("Cow Moo Southeast");                
            } else {
                anim.Play("Cow Sleep Southeast");
            }
            spriteFlipH = false;
        break;
        }

        if (spriteFlipH) {
        sprite.FlipX = true;
        } else {
        sprite.FlipX = false;
        }
	}
}
