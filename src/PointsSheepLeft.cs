/*
 * Runs the sheep countdown on the scoreboard and shows the remaining count as text. In
 * "waitforscoreboard" it copies SheepCounter's count and arms a 2 second wait. When that wait runs
 * out in "scoreboard", it advances the state to "scoreboardsheep". Each sheep then removed adds
 * 100 points to TotalPoints and plays the count sound. When the count reaches zero, the state
 * moves on to "scoreboardwait".
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsSheepLeft : MonoBehaviour
{

	public GameObject SheepCounterObj;
	public GameObject TotalPointsObj;
	GameObject CameraObj;
	private AudioSource AudioScoreCount;
	float waitTimer;
	float animTimer;
	public int sheepCounter;
	
	void Start ()
    
	{
	AudioScoreCount = GetComponent<AudioSource>();
	}
	 
	void Update ()
    {
		if (Constants.Game.state == "scoreboard" || Constants.Game.state == "scoreboardsheep" || Constants.Game.state == "scoreboardwait" || Constants.Game.state == "waitfadescoreboard" || Constants.Game.state == "scoreboardtime" || Constants.Game.state == "scoreboardwaitagain" || Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "scoreboardfadereplay" || Constants.Game.state == "scoreboardfadelevelselect" || Constants.Game.state == "scoreboardfadesystemmenu")
        {
			if (GetComponent<Text>().enabled == false) {
                GetComponent<Text>().enabled = true;          
                }
            } else if (GetComponent<Text>().enabled == true) {
                GetComponent<Text>().enabled = false; 
            }

			if (Constants.Game.state == "waitforscoreboard") {

			sheepCounter = SheepCounterObj.GetComponent<SheepCounter>().sheepCounter;
			waitTimer = 2.0f;
			}

			//Wait
			if (Constants.Game.state == "scoreboard") {
			waitTimer -= Time.deltaTime;

			if (waitTimer < 0) {
			Constants.Game.state = "scoreboardsheep";
			waitTimer = 1.0f;
			// The value 0.2 is the delay before the first sheep is counted.
			animTimer = 0.2f;
			}

			}
			//Countdown Sheep
			if (Constants.Game.state == "scoreboardsheep") {

			// For 12 sheep, the count takes 0.2 + 11 × 0.225, about 2.7 seconds, and adds 1200
			// points. A starting count of 0 moves on at once.
			if (sheepCounter > 0) {
			animTimer -= Time.deltaTime;
			if (animTimer < 0) {
			sheepCounter -= 1;
			animTimer = 0.225f;
			TotalPointsObj.GetComponent<TotalPoints>().points += 100;
			AudioScoreCount.Play();
			}
			} else {
			Constants.Game.state = "scoreboardwait";
			}
			}

		// The text is rewritten every frame, even while it is hidden, so it shows the current
		// count as soon as it appears.
		GetComponent<Text>().text = "" + sheepCounter;

	}
}
