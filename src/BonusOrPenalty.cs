/*
 * Shows a short "+N SEC" or "-3 SECS" message on a UI Text. A notify call sets the text and colour
 * and restarts the timer; Update then shows the text for two seconds, lifting it upward during the
 * second one.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusOrPenalty : MonoBehaviour {

    private float fadeTimer;
    private bool show;
    private Text BonusOrPenaltyText;
    private RectTransform textPosition;
    public Color bonusColor, penaltyColor;
    
    void Start () {
        // Start must run before either notify method, because both write to the Text fetched here.
        BonusOrPenaltyText = GetComponent<Text>();
        BonusOrPenaltyText.enabled=false;
        textPosition = GetComponent<RectTransform>();
        transform.localPosition = new Vector3(0,0,0);
    }
	
	void Update () {

	    if(show)
        {
            if(!BonusOrPenaltyText.enabled)
            {
                BonusOrPenaltyText.enabled = true;
            }
      
                fadeTimer += Time.deltaTime;
            if(fadeTimer>2f)
            {
                show = false;

            }
        }
        else
        {
            if(BonusOrPenaltyText.enabled)
            {
                BonusOrPenaltyText.enabled = false;
            }
        }
        // fadeTimer stops advancing once show is false, so after the text hides it stays just past
        // 2, which leaves the text about 100 units up until the next notify. At fadeTimer 1.5 the
        // text sits 50 units up.
        if(fadeTimer>1f)
        {
            textPosition.localPosition=new Vector3(0,(fadeTimer-1)*100,0);
        }
        else
        {
            textPosition.localPosition=new Vector3(0,0,0);
        }

	}

    public void PenaltyNotify()
    {
        show = true;
        fadeTimer = 0f;
        BonusOrPenaltyText.text = "-3 SECS";
        BonusOrPenaltyText.color = penaltyColor;
    }

    public void BonusNotify(int seconds)
    {
        show = true;
        fadeTimer = 0f;
        BonusOrPenaltyText.text = "+"+seconds+" SEC";
        BonusOrPenaltyText.color = bonusColor;
    }
}
