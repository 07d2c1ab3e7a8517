/*
 * Draws one level-select tile for the level number set in the Inspector. The tile is open only
 * when isLocked[level] is false and Unlock finds the stars it needs. The sprite is picked only
 * when the renderer goes from hidden to shown, so it stays fixed for one visit to the level-select
 * states.
 */
using UnityEngine;

public class LevelSelectLocked : MonoBehaviour
{
	MeshRenderer sprite;
    public int level;
    string spriteLightOff;
    string spriteLightOn;
    public GameObject CameraObj;
    bool unlocked;
	
	void Start ()
    
	{
	sprite = GetComponent<MeshRenderer>();
	// An open tile uses the level number itself as its sprite name; level 5 uses sprite "5".
	spriteLightOn = level.ToString();
    spriteLightOff = "locked";
	}
	 
	void FixedUpdate()
    {
    
    if (Constants.Game.state == "levelselectfadein" || Constants.Game.state == "levelselect" || Constants.Game.state == "levelselectfadelevel" || Constants.Game.state == "levelselectfadesystemmenu")
        {
        unlocked = Unlock();
        
        if ((Constants.Game.isLocked[level] == true) || (unlocked == false)) {   
            if (sprite.enabled == false) {
                sprite.enabled = true;
                GetComponent<tk2dSprite>().SetSprite(spriteLightOff);
                }
            }
        else {
            if (sprite.enabled == false) {
                sprite.enabled = true;
                GetComponent<tk2dSprite>().SetSprite(spriteLightOn);
                }
            }
        } else if (sprite.enabled == true) {
        sprite.enabled = false;
        }
        
        
	
	// The child collider is on only in plain "levelselect", so tiles cannot be clicked during any
	// of the fades.
	if (Constants.Game.state == "levelselect")
        {
        
        if ((Constants.Game.isLocked[level] == false) && (unlocked == true) && (gameObject.transform.GetComponentInChildren<MeshCollider>().enabled == false)) {   
        gameObject.transform.GetComponentInChildren<MeshCollider>().enabled = true;
        }
        } else if (gameObject.transform.GetComponentInChildren<MeshCollider>().enabled == true) {
        gameObject.transform.GetComponentInChildren<MeshCollider>().enabled = false;
        }
	}
    
    /// <summary>
    /// Levels 4 to 6 need stars on levels 1 to 3, and levels 7 to 9 need stars on levels 4 to 6.
    /// Any other number returns true. For example, level 8 returns false when hasStar[5] is false.
    /// </summary>
    bool Unlock() {
        if (level > 3 && level < 7) {
        for (int i = 1; i < 4; i++) {
            if (CameraObj.GetComponent<UserLoadSave>().hasStar[i] == false) {
            return false;
            }
        }
        }
        if (level > 6 && level < 10) {
        for (int i = 4; i < 7; i++) {
            if (CameraObj.GetComponent<UserLoadSave>().hasStar[i] == false) {
            return false;
            }
        }
        }
        return true;
    }
}
