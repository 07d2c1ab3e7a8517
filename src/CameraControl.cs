/*
 * Moves the camera during gameplay, tutorial, pause fades, level complete and game over. It finds
 * the object tagged "sheepdog", locks onto it during level and tutorial fade-ins, and otherwise
 * eases toward a point behind the dog, led by the dog's velocity. With the map on, it jumps to a
 * fixed map point with a wider view and larger UI scale; outside these states it sits at the
 * origin with the default view.
 */
using UnityEngine;
using UnityEngine.UI;


public class CameraControl : MonoBehaviour
{
    private GameObject Sheepdog, CameraLockObj;
    public GameObject UICanvasObj;
    private Vector3 FollowMotion, FollowMotionAction, ActionVelocity;
    /// <summary>
    /// trackingSpeed scales how fast the camera closes the gap each frame, and trackingAction
    /// scales how far the target leads the dog along its doubled velocity.
    /// </summary>
    private float ZoomMotion, trackingSpeed, trackingAction;
    private Vector3 cameraPosition, cameraAction;

    // Use this for initialization
    void Start()
    {
        trackingSpeed = 1.25f;
        trackingAction = 1.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if(Constants.Game.state=="fadetolevel"|| Constants.Game.state == "start" || Constants.Game.state=="playing" || Constants.Game.state=="loadingtutorial" || Constants.Game.state=="tutorialplaying" || Constants.Game.state=="tutorialgoal"||Constants.Game.state== "tutorialpaused" || Constants.Game.state == "tutorialidle"||Constants.Game.state=="tutorialcontinue"||Constants.Game.state=="tutorialfadein"||Constants.Game.state=="tutorialfadeout" || Constants.Game.state == "playingfadepaused" || Constants.Game.state == "pausedfadeplaying" ||Constants.Game.state=="levelcomplete"||Constants.Game.state =="gameover")
        {
            // The lookup repeats each frame until a sheepdog exists, and the cached reference is
            // then kept across all states.
            if (Sheepdog == null)
            {
                Sheepdog = GameObject.FindGameObjectWithTag("sheepdog");
            }

            // During these fades the camera is reset onto the dog every frame, so it stays locked
            // on instead of easing in.
            if(Constants.Game.state== "fadetolevel"||Constants.Game.state== "tutorialfadein")
            {
                if(Sheepdog!=null)
                {
                    ResetCamera(Sheepdog.transform.position);
                }
            }
           
            if (Constants.Game.mapOn == false)
            {
                UICanvasObj.GetComponent<RectTransform>().localScale = new Vector3(0.05f, 0.05f, 0.05f);
                GetComponent<tk2dCamera>().CameraSettings.orthographicSize = 14f;
                // This uses the cameraPosition computed at the end of the previous Update, so the
                // camera lags one frame behind the follow step below.
                this.transform.position = cameraPosition;
            }
            else
            {
                this.transform.position = Constants.Game.mapCameraPoint;
                UICanvasObj.GetComponent<RectTransform>().localScale = new Vector3(0.125f, 0.125f, 0.125f);
                GetComponent<tk2dCamera>().CameraSettings.orthographicSize = 35f;
            }
        }
        else
        {
            UICanvasObj.GetComponent<RectTransform>().localScale = new Vector3(0.05f, 0.05f, 0.05f);
            GetComponent<tk2dCamera>().CameraSettings.orthographicSize = 14f;
            this.transform.position = Vector3.zero;
        }
        if (Sheepdog != null)
        {

            // The follow step runs whenever a dog has been found, even outside the listed states.
            // FollowMotion is the gap to the target, using the lead from the previous frame. For
            // example, a dog at x 10 with lead 2 and the camera at x 4 gives a gap of 8; at
            // trackingSpeed 1.25 over 0.02 s, the camera moves 0.2.
            ActionVelocity = Sheepdog.GetComponent<Sheepdog>().velocity * 2;
            FollowMotion.x = Sheepdog.transform.position.x + FollowMotionAction.x - cameraPosition.x;
            // The -22.5 z offset matches ResetCamera and keeps the camera behind the dog along z.
            FollowMotion.z = (Sheepdog.transform.position.z + FollowMotionAction.z) - cameraPosition.z -22.5f;

            FollowMotionAction.x = ActionVelocity.x * trackingAction;
            FollowMotionAction.z = ActionVelocity.z * trackingAction;

            // The height is pinned at 21 before each step, so only x and z ever ease.
            cameraPosition = new Vector3(cameraPosition.x,21f,cameraPosition.z);
            cameraPosition += FollowMotion * Time.deltaTime * trackingSpeed;
        }

    }

    /// <summary>
    /// Places the camera 21 up and 22.5 back from the given point with no easing. ActionVelocity is
    /// cleared here, but it is recomputed from the dog on the next Update.
    /// </summary>
    public void ResetCamera(Vector3 resetPosition)
    {
        cameraPosition = new Vector3(resetPosition.x, 21f, resetPosition.z - 22.5f);
        ActionVelocity = Vector3.zero;

    }
}
