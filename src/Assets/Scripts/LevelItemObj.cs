/*
 * Sets up one entry in a level-selection grid. SetLevel stores the number, writes the label, locks
 * entries above CacheGame's max level and picks the child sprite from the parent's sprite name.
 * Clicking an unlocked entry stores the level, resets lives to 3 and loads a scene.
 */
using UnityEngine;
using TCore;

public class LevelItemObj : MonoBehaviour {
	public int numLevel;
	public UILabel lNumLevel;
	
	void Start () {
	
	}//end Start
	
	//=======
	public void SetLevel(int num){
		numLevel = num;
		lNumLevel.text = EncryptManager.getInstance().decode("BwcKFCspFgkECwYL") + num;
		//set valid level:
		if(num > CacheGame.GetMaxLevel()){
			GetComponent<BoxCollider>().enabled = false;
			lNumLevel.gameObject.SetActive(false);		
			// Every twentieth level (20, 40, and so on) gets its own locked sprite, whatever the
			// parent's sprite is.
			if(num%20!=0){
				if(gameObject.transform.parent.gameObject.GetComponent<UISprite>().spriteName == EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ=")){
					gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ2AAwWBAcJDQ==");
				}else{
					gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ2CAoGDg==");
				}//end if(gameObject.transform.parent.gameObject.GetComponent<UISprite>().spriteName == EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ="))
			}else{
				gameObject.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("CgY2CBM6AQwWCQMFAQ==");
			}//end if(num%20!=0)
		}else{
			// An unlocked item changes its child sprite only when the parent has this sprite name.
			// Otherwise the child keeps its current sprite.
			if(gameObject.transform.parent.gameObject.GetComponent<UISprite>().spriteName == EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ=")){
				gameObject.transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("CgY2CBM6FhUECwQ=");
			}//end if(gameObject.transform.parent.gameObject.GetComponent<UISprite>().spriteName == ConstantDefine.LEVEL_ITEM_VALID_COLOR_YELLOW)
		}//end if(num > CacheGame.GetMaxLevel())
		//end set valid level
	}//end SetLevel

	//======
	void OnClick(){
		SoundManager.PlayClickButton();

		CacheGame.SetCurrentLevel(numLevel);
		CacheGame.SetNumberLifePlayer(3);
        Application.LoadLevel(EncryptManager.getInstance().decode("JQAACg=="));
	}//end OnClick
}
