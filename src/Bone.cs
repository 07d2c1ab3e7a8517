/*
 * Collectible bone. While the game is playing, a trigger from an object tagged sheepdogbonecollect
 * plays its sound, calls BonusTime(3) and removes its shadow. The sprite then grows and fades
 * before the object is destroyed.
 */
using UnityEngine;

public class Bone : MonoBehaviour {
    private GameObject BonusOrPenaltyObj;
    private AudioSource AudioEatBone;
    public GameObject ShadowObj;
    private bool collected;
    private float animTimer;

	void Start () {
        AudioEatBone = this.GetComponent<AudioSource>();
    }
	
	void FixedUpdate () {

	    // animTimer rises 2 per second, so the object lives 0.75 s after pickup, and its scale
	    // grows from 1.875 toward 4.125.
	    if(collected)
        {
            animTimer += 2 * Time.deltaTime;
            if (animTimer > 1.5f)
            {
                Destroy(this.gameObject);
            }
            float scale = (animTimer + 1.25f) * 1.5f;
            GetComponent<tk2dSprite>().scale = new Vector3(scale, scale, scale);
            if(animTimer>0.5f)
            {
                // Alpha is 1 at animTimer 0.5 and 0 at animTimer 1.
                float alpha = -(animTimer - 1f) * 2f;
                GetComponent<tk2dSprite>().color = new Color(1, 1, 1, alpha);
            }
        }
	}

    void OnTriggerEnter(Collider collision)
    {

        // The collected flag stops a second trigger from granting the bonus again.
        if (!collected && Constants.Game.state == "playing" && collision.gameObject.tag == "sheepdogbonecollect")
        {
                AudioEatBone.Play();
            Constants.Game.BonusTime(3);
            collected = true;
            Destroy(ShadowObj);
        }
    }
}
