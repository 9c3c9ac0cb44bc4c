/*
 * Runs the home screen. On start it plays background sound, stores 1 through
 * CacheGame.SetToSelectScene, seeds the max level and initialises OneSignal, and every frame it
 * watches Escape to open the exit popup.
 */
using UnityEngine;
using System.Collections.Generic;
using TCore;

public class HomeScene : MonoBehaviour {
	public GameObject popupSetup;
	public GameObject popupExit;
	public GameObject btn_sound;
	public GameObject btn_music;

	private static HomeScene _instance;
	
	#region --Property--
	
	public static HomeScene Instance{
		get{
			// The instance is found by a scene search on first use and then cached. While none
			// exists it stays null, and each access searches again.
			if(_instance == null){
				_instance = GameObject.FindObjectOfType<HomeScene>();
			}//end if(_instance == null)
			
			return _instance;
		}//end get
	}//end Instance
	
	#endregion

	void Start () {
		SoundManager.PlayHomeBG();

		CacheGame.SetToSelectScene(1);
		
		//Level
		if(!PlayerPrefs.HasKey(EncryptManager.getInstance().decode("JQARKAATAAk="))){
			CacheGame.SetMaxLevel(1);
		}//end if(!PlayerPrefs.HasKey)
		
		OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive){
	}//end HandleNotification
	
	
	void Update () {
        if(Input.GetKey(KeyCode.Escape)){
            SoundManager.PlayShowPopup();
            ShowAdmob.Instance.ShowBigBanner();
            popupSetup.SetActive(false);
            popupExit.SetActive(true);
        }//end if(Input.GetKey(KeyCode.Escape))
    }//end Update
}//end class HomeScene
