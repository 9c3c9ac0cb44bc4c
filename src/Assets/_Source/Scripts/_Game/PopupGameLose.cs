/*
 * Shows the lose screen. On Start it marks the level finished, plays the lose sound, fills the
 * score labels and starts timed coroutines by their run-time names. SetHighScore shows the stored
 * best before overwriting it with a higher current score, so the label shows the old best until
 * the score count-up ends and refreshes it.
 */
using UnityEngine;
using System.Collections;

public class PopupGameLose : MonoBehaviour {
	
	public UILabel lScore;
	public UILabel lHighScore;
	// Use this for initialization
	void Start () {
		// Setting isFinishLevel makes PlayerController ignore enemy bullets and enemies from now
		// on.
		MainScene.Instance.isFinishLevel = true;
		
		TCore.SoundManager.SoundGameLose();
		
		lScore.text = EncryptManager.getInstance().decode("OwIGFgBfRVU=");
		SetHighScore();
		
		StartCoroutine(EncryptManager.getInstance().decode("OxUIFhE2ChALDA=="));
		
		StartCoroutine(EncryptManager.getInstance().decode("OwkGEycMAicEBg8MFg=="));
	}
	
	IEnumerator ShowBigBanner()
	{
		yield return new WaitForSeconds(2.8f);	
		ShowAdmob.Instance.ShowBigBanner();
	}
	
	IEnumerator StartSound()
	{
		yield return new WaitForSeconds(1.1f);
		
		TCore.SoundManager.SoundGameLose();
	}
	
	void SetHighScore()
	{
		// The label is read before the stored best is updated.
		lHighScore.text = EncryptManager.getInstance().decode("IAgODDYGChcAUkE=") + 
						CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
		
		if (CacheGame.GetHighScore(CacheGame.GetCurrentLevel()) < MainScene.Instance.numScore)
        {
            CacheGame.SetHighScore(CacheGame.GetCurrentLevel(), MainScene.Instance.numScore);
        }
	}
	
	
	/// <summary>
	/// Counts up from 0 every 0.01 s in steps of 80 while the gap is over 150, 26 while it is over
	/// 50, and 1 otherwise. Example for 300: 80, 160, 186, 212, 238, 264, then +1 steps up to 300.
	/// </summary>
	IEnumerator GetScore()
	{
		int numScoreStart = 0;
		
		TCore.SoundManager.SoundScore();
		
		while(true)
		{
			yield return new WaitForSeconds(0.01f);
			
			//tang toc do
			if (MainScene.Instance.numScore - numScoreStart > 150)
			{
				numScoreStart += 80;
			}else if (MainScene.Instance.numScore - numScoreStart > 50)
			{
				numScoreStart += 26;
			}else if (MainScene.Instance.numScore - numScoreStart > 20)
			{
				numScoreStart += 1;
			}else{
				numScoreStart += 1;
			}
			
			lScore.text = EncryptManager.getInstance().decode("OwIGFgBfRQ==") + numScoreStart;
			
			if (numScoreStart >= MainScene.Instance.numScore)
			{
				// The clamp keeps the last value at numScore.
				numScoreStart = MainScene.Instance.numScore;
				break;
			}
		}
		
		lHighScore.text = EncryptManager.getInstance().decode("IAgODDYGChcAUkE=") + CacheGame.GetHighScore(CacheGame.GetCurrentLevel());
	}
	
	//---------------
	
	public void OnFinishPopup()
	{
		StartCoroutine(EncryptManager.getInstance().decode("LwQdNwYKFwA="));
	}
	
	//---------------
    public  void ButtonRetry()
    {   
		// Retry restores 3 lives before reloading the scene.
		CacheGame.SetNumberLifePlayer(3);
        Application.LoadLevel(EncryptManager.getInstance().decode("JQAACg=="));                
    }

    public  void BackListLevel()
    {  
        Application.LoadLevel(EncryptManager.getInstance().decode("OwQFAQYRKQATDQ0="));                
    }
}
