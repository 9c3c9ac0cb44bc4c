/*
 * Plays the popup sound, shows the pause popup and stops game time by setting timeScale to zero.
 */
using UnityEngine;

public class MainButton : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void PauseButtonClick()
	{
        TCore.SoundManager.PlayShowPopup();
        MainScene.Instance.popupPause.SetActive (true);
		Time.timeScale = 0;
	}
}
