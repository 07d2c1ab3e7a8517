/*
 * Drives the level-complete graphic while the state is "levelcomplete". It counts the public
 * endTimer down each frame. On the first frame it finds the mesh hidden, it resets the position
 * and speed and then shows the mesh. Leaving the state hides the mesh, which arms that reset for
 * the next time.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour
{

	float ySpeed;
    public float endTimer;
    RectTransform gfxPosition;
	
	void Start ()
    {
    gfxPosition = GetComponent<RectTransform>();
	}
	 
	void Update ()
    {
    
    if (Constants.Game.state == "levelcomplete") { 
    endTimer -= Time.deltaTime;
    
        if (GetComponent<MeshRenderer>().enabled == false) {
        gfxPosition.localPosition = new Vector3(0.0f,0.0f,0.0f);
        ySpeed = 0.0f;       
        GetComponent<MeshRenderer>().enabled = true;
        }
        
        // The same motion as the game-over graphic, but upward: after 0.5 seconds below 1.5,
        // ySpeed has reached about 300.
        if ((endTimer < 1.5f)) {
        ySpeed += 600*Time.deltaTime;
        gfxPosition.localPosition += new Vector3(0,ySpeed,0)*Time.deltaTime; 
        }
    } else if (GetComponent<MeshRenderer>().enabled == true) {
    GetComponent<MeshRenderer>().enabled = false;
    } 

    }
}
