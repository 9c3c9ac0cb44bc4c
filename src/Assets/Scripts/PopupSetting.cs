/*
 * Drives a settings popup over HomeScene: Start plays a show sound and sets the sound and music
 * button icons from two PlayerPrefs flags, and the button handlers toggle those flags, refresh the
 * icons, close the popup or open a web page. The flags hold 1 or 2; a missing key reads as 0,
 * which shows the same icon as 2 and becomes 1 on the first toggle. Keys and sprite names come
 * from EncryptManager's decode.
 */
using UnityEngine;
using TCore;

public class PopupSetting : MonoBehaviour {

	void Start () {
		SoundManager.PlayShowPopup();

		if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="))==1){
			// The icon is the UISprite on the first child of the HomeScene button, not part of
			// this popup.
			HomeScene.Instance.btn_sound.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("Gw4cCgE6CgMD");
		}else{
			HomeScene.Instance.btn_sound.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("Gw4cCgE6Cgs=");
		}//end if(PlayerPrefs.GetInt(ConstantDefine.SOUND_GAME)==1)
		
		if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="))==1){
			HomeScene.Instance.btn_music.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("BRQaDQY6CgMD");
		}else{
			HomeScene.Instance.btn_music.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("BRQaDQY6Cgs=");
		}//end if(PlayerPrefs.GetInt(ConstantDefine.MUSIC_GAME)==1)	
	}//end Start
	
	//=======
	public void MusicButton(){
		int musicSetting = PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="));
		// Toggle: 1 becomes 2, and any other value, including an unset 0, becomes 1.
		if(musicSetting==1){
			PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="), 2);
		}else{
			PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="), 1);
		}//end if(musicSetting==1)
		
		SoundManager.PlayClickButton();
		//set Image:
		if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ=="))==1){
			HomeScene.Instance.btn_music.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("BRQaDQY6CgMD");
		}else{
			HomeScene.Instance.btn_music.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("BRQaDQY6Cgs=");
		}//end if(PlayerPrefs.GetInt(ConstantDefine.MUSIC_GAME)==1)
		SoundManager.PlayHomeBG();
	}//end MusicButton
	
	//======
	public void SoundButton(){
		int soundSetting = PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="));
		
		if(soundSetting==1){
			PlayerPrefs.SetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="), 2);
		}else{
			PlayerPrefs.SetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="), 1);
		}//end if(soundSetting==1)
		
		SoundManager.PlayClickButton();
		//set Image:
		if(PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ=="))==1){
			HomeScene.Instance.btn_sound.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("Gw4cCgE6CgMD");
		}else{
			HomeScene.Instance.btn_sound.transform.GetChild(0).GetComponent<UISprite>().spriteName = EncryptManager.getInstance().decode("Gw4cCgE6Cgs=");
		}//end if(PlayerPrefs.GetInt(ConstantDefine.SOUND_GAME)==1)
		SoundManager.PlayHomeBG();
		// Logs the value read before the toggle, not the new one.
		Debug.Log(EncryptManager.getInstance().decode("AQ8dNwoQCwFF") + soundSetting);	
	}//end SoundButton
	
	//======
	public void BackButton(){
		SoundManager.PlayClickButton();
		
		// Deactivates the popup itself; Start runs only once per object, so reactivating it does
		// not refresh the icons.
		gameObject.SetActive(false);
	}//end BackButton
	
	public void MoreGameButton(){
		SoundManager.PlayClickButton();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}//end MoreGameButton

	/// <summary>
	/// Only plays the click sound.
	/// </summary>
	public void ButtonInvFB(){
		SoundManager.PlayClickButton();
	}

}
