/*
 * Holds the home screen's button handlers, and each one plays a sound first. A handler then opens
 * a store page, shows a popup object held by the HomeScene singleton, or loads a scene whose name
 * comes from EncryptManager's decode.
 */
using UnityEngine;
using TCore;

public class HomeButton : MonoBehaviour {

	void Start () {
	
	}
	
	//======
	public void RateButton(){
		SoundManager.PlayClickButton();

		Application.OpenURL("market://details?id=com.example.spaceshooter");
	}//end RateButton
	
	//========
	public void ButtonSetup(){
		SoundManager.PlayShowPopup();
		HomeScene.Instance.popupSetup.SetActive(true);
	}//end ButtonSetup
	
	//=======
	public void ButtonExit(){
		SoundManager.PlayShowPopup();
		HomeScene.Instance.popupExit.SetActive(true);
        ShowAdmob.Instance.ShowBigBanner();
	}//end ButtonExit
	
	//=======
	public void ButtonPlay(){
		SoundManager.PlayClickButton();

		Application.LoadLevel(EncryptManager.getInstance().decode("OwQFAQYRKQATDQ0="));
	}//end ButtonPlay

}
