/*
 * Plays a one-shot fade-and-grow animation on a UI Text, which starts invisible; each StartAnim
 * call restarts the countdown that fades the text out while scaling it up.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour 
{
	float fader = 1.5f;
	bool playAnim;
	Vector3 originalScale;

	void Start () 
	{
		originalScale = GetComponent<RectTransform>().localScale;
		GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}

	void Update () 
	{
		if(playAnim == true)
		{
			fader = fader - 1.5f * Time.deltaTime;
			
			// fader starts at 1.5 and drops 1.5 per second, so the text stays fully opaque for the
			// first third of a second and then fades to transparent.
			if (fader < 1.0f) 
			{
				GetComponent<Text> ().color = new Color (1.0f, 1.0f, 1.0f, fader);
			}
			else
			{
				GetComponent<Text> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			}
			
			// The scale runs from 0.75x the original at fader 1.5, through 1x at fader 1, to 1.5x
			// at fader 0, after which the animation stops.
			GetComponent<RectTransform>().localScale = originalScale * (1.5f - fader * 0.5f);
			
			if (fader < 0.0f) 
			{
				playAnim = false;
			}
		}
	}
	
	public void StartAnim()
	{
		playAnim = true;
		fader = 1.5f;
	}
}
