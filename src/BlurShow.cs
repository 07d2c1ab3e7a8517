/*
 * Shows a child mesh only in the title-menu and system-menu states and, once StartScrolling has
 * been called, swings this object sideways. Both the visibility check and the position update run
 * every physics step.
 */
using UnityEngine;

public class BlurShow : MonoBehaviour 
{
    public bool scrollOn;
    private float scrollFromTime;
    public float xOffset;
    void Start () 
    {

    }
	
    void FixedUpdate()
    {

        if (Constants.Game.state == "titlemenufadein"||Constants.Game.state== "titlemenuactive"||Constants.Game.state == "titlemenufadesystemmenu"||Constants.Game.state== "systemmenu"||Constants.Game.state== "systemmenufadein"||Constants.Game.state== "systemmenufadeplaygame"||Constants.Game.state== "systemmenufadelevelselect"||Constants.Game.state== "systemmenufadeexitgame")
            {
            
            if(GetComponentInChildren<MeshRenderer>().enabled==false)
            {
                GetComponentInChildren<MeshRenderer>().enabled = true;
            }
        }
        else
            {
            if (GetComponentInChildren<MeshRenderer>().enabled == true)
            {
                GetComponentInChildren<MeshRenderer>().enabled = false;
                // Leaving the menu states also stops scrolling, so the object snaps back to x = 0
                // below until StartScrolling is called again.
                scrollOn = false;
            }

            }
        if(scrollOn)
        {

            // When StartScrolling runs, positionTime is 5, so PingPong(0.5, 1) gives 0.5 and
            // xOffset starts at 0. Five seconds later it reaches -50, and from then on it bounces
            // between -50 and 50, with one full cycle taking 20 seconds.
            float positionTime = scrollFromTime - Time.time + 5f;
            float time = Mathf.PingPong(positionTime * .1f, 1f);
            xOffset = -50f + (time * 100f);
            transform.localPosition = new Vector3(xOffset, transform.localPosition.y,transform.localPosition.z);
        }else
        {
            transform.localPosition = new Vector3(0f, transform.localPosition.y, transform.localPosition.z);

        }
    }

    public void StartScrolling()
    {
        scrollOn = true;
        scrollFromTime = Time.time;
        xOffset = 0f;
    }
}
