/*
 * Drifts a tk2d sprite upward, fades it in, holds it, fades it out and then destroys it.
 */
using UnityEngine;
public class Balloon : MonoBehaviour {

	private float fadeTimer;
	private float timer;
	private float ySpeed=0.5f;
	public float alpha=0.5f;

	void Update(){
		
		ySpeed=Mathf.Lerp(0f,0.75f,timer);
		fadeTimer=Mathf.Lerp(0f,3f,timer);
		// timer gains 0.333 per second, so after about three seconds Lerp's clamp holds fadeTimer
		// at exactly 3 and the object is destroyed.
		timer+=0.333f*Time.deltaTime;
		transform.position+=new Vector3(0,ySpeed,0)*Time.deltaTime;
		if(fadeTimer<0.25f){
			alpha=fadeTimer*3f;
		}
		if(fadeTimer>0.25f&&fadeTimer<2f){
			alpha=0.75f;
		}
		if(fadeTimer>2f){
			alpha-=Time.deltaTime;
		}
		GetComponent<tk2dSprite>().color=new Color(1,1,1,alpha);
		if(fadeTimer==3f){
			Destroy(gameObject);
		}

	}




}
