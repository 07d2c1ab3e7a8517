/*
 * Flashes an icon after Show is called, but only while the map is on. Show sets a 1.25 second
 * timer. Update then draws the sprite with alpha equal to the time left, clamped to 0 through 1.
 * The icon stays opaque for a quarter second and then fades out over one second.
 */
using UnityEngine;

public class NoTouchIcon : MonoBehaviour
{
	public GameObject CameraObj;
	bool showIcon;
	float fadeTimer;
	
	void Start ()
    {
	}

	void Update ()
    {
    
    //only show the notouch text if map is on. It's only useful there.
	if (showIcon == true && Constants.Game.mapOn == true)
        {
        
        if (GetComponent<MeshRenderer>().enabled == false) {
        GetComponent<MeshRenderer>().enabled = true;
        }
        
        GetComponent<tk2dSprite>().color = new Color(1,1,1,Mathf.Clamp(fadeTimer,0,1));
        fadeTimer -= Time.deltaTime;
        
        if (fadeTimer < 0) {
        showIcon = false;
        }
        } else if (GetComponent<MeshRenderer>().enabled == true) {
        GetComponent<MeshRenderer>().enabled = false;
        showIcon = false;
        fadeTimer = 0.0f;}
	}
	
	public void Show() {
	showIcon = true;
	fadeTimer = 1.25f;
	}
}
