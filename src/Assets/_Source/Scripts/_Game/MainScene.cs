/*
 * Holds scene-wide references and HUD state for one game level, reached through a lazily found
 * singleton. Awake caches parent transforms and the left and right bound x positions. Start resets
 * sound and time scale, fills the HUD labels, starts a coroutine by name and requests a banner ad.
 * Score gains animate the score label through a coroutine, and the win and lose popups appear
 * after a short delay unless isFinishLevel is already set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

public class MainScene : MonoBehaviour
{
	public Transform posLeft;
	public Transform posRight;
	public Transform posUp;
	public Transform posBotton;
	
	public float posLeftX_Cache;
	public float posRightX_Cache;
	
	public GameObject player1Prefab;
	public GameObject player2Prefab;
	public GameObject player3Prefab;
	public GameObject player4Prefab;
	public GameObject player5Prefab;
	public GameObject player6Prefab;	

	public GameObject sSpaceMove;

    
	// Set up pool manager.
	public GameObject poolManager;
	
	
	public GameObject bulletParent;
	public Transform tranformBulletParent;
	
	public GameObject enemyParent;
	public Transform parentEnemy_Cache;
		
	public GameObject enemyParentLvBoss;
	public Transform enemyParentLvBoss_Cache;
	
	private static MainScene _instance;	
	public GetLevelManager getLevelManager;
	public GetLevelBoss getLevelBoss;
	
	public GameObject popupGameWin;
	public GameObject popupGameLose;
	public GameObject popupPause;
	public ReloadPlayer reloadPlayer;
	
	public GameObject hpPlayer;
	public UILabel lHpPlayer;
	public UILabel lnumLifePlayer;
	public UILabel lnumLevel;
	public UILabel lnumScore;
	
	public bool isFinishLevel;	
	public int timePlay;
	public int numBulletPlayerUse;
	public int numScore;
	int numScoreStartAdd;
	
	//so vienđan bay tren man hinh hien tai;
	public int numEnemyBulletShow;	

	/// <summary>
	/// Returns the cached instance, searching the scene with FindObjectOfType whenever the cache is
	/// null; it yields null if no MainScene exists.
	/// </summary>
	public static MainScene Instance
	{
		get
		{
			if (_instance == null)
				_instance = GameObject.FindObjectOfType<MainScene>();
			return MainScene._instance;
		}
	}
    /// <summary>
    /// Runs before any Start, so these cached transforms and bound values are already filled when
    /// Start methods read them.
    /// </summary>
    private void Awake()
	{
		tranformBulletParent = bulletParent.transform;
		parentEnemy_Cache = enemyParent.transform;
		enemyParentLvBoss_Cache = enemyParentLvBoss.transform;
		
		posLeftX_Cache = posLeft.localPosition.x;
		posRightX_Cache = posRight.localPosition.x;		
	}
	
	// Use this for initialization
	void Start ()	
	{						
		TCore.SoundManager.StopHomeBG();
		TCore.SoundManager.StopGameWin();
		
		// The pause handler sets timeScale to 0, and timeScale persists across scene loads, so it
		// is reset here.
		Time.timeScale = 1;
		CacheGame.SetToSelectScene(2);
		
        lHpPlayer.text = EncryptManager.getInstance().decode("WVFZQQ==");
        lnumLifePlayer.text = EncryptManager.getInstance().decode("") + CacheGame.GetNumberLifePlayer();
        lnumLevel.text = EncryptManager.getInstance().decode("JBdTRA==") + CacheGame.GetCurrentLevel();
        lnumScore.text = EncryptManager.getInstance().decode("OwIGFgBfRVU=");
		// The coroutine is started by name, so the decoded string must match a method name on this
		// class exactly.
		StartCoroutine(EncryptManager.getInstance().decode("KQUNMAwIADUJCRgMFg=="));
		ShowAdmob.Instance.RequestShowBigBanner();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// GetKey is true on every frame the key is held, so the sound and popup calls repeat while
		// it stays down.
		if (Input.GetKey(KeyCode.Escape) && !isFinishLevel)
		{
			TCore.SoundManager.PlayShowPopup();
			popupPause.SetActive(true);
			Time.timeScale = 0;
		}
	}
	
	public void OnFinishHPbar()
	{
		// Stops the scale tween on the HP bar's parent, snaps its scale back to 1 and rewinds the
		// tween so it can play again.
		hpPlayer.transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		hpPlayer.transform.parent.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		hpPlayer.transform.parent.gameObject.GetComponent<TweenScale>().ResetToBeginning();		
	}
	
	public void OnFinishLNumLife()
	{
		lnumLifePlayer.gameObject.GetComponent<TweenScale>().enabled = false;
		lnumLifePlayer.gameObject.transform.localScale = new Vector3(1f,1f,1f);
		lnumLifePlayer.gameObject.GetComponent<TweenScale>().ResetToBeginning();	
	}
	
	//----------------
	
	IEnumerator AddTimePlayer()
	{
		while(true)
		{
			// WaitForSeconds uses scaled time, so the count stalls while paused; the tick on which
			// isFinishLevel is seen is still counted.
			yield return new WaitForSeconds(1f);
			timePlay++;
			
			if (isFinishLevel)
				break;
		}
		
	}

    public void StartAddScore(int scoreAdd)
    {
        StartCoroutine(AddScore(scoreAdd));
    }
	
	IEnumerator AddScore(int scoreAdd)
	{
		numScore += scoreAdd;
		
		// Caps the counting run at 36 steps: with a score of 100, adding 50 gives 150 and the
		// label counts from 114; adding 10 counts from 140.
		if (scoreAdd > 36)
		{
			numScoreStartAdd = numScore - 36;
		}else{
			numScoreStartAdd = numScore - scoreAdd;
		}
		
		while(true)
		{
			// Resumes at most once per frame, so the label rises by about one point per frame.
			yield return new WaitForSeconds(0.01f);
			numScoreStartAdd++;	
			
			lnumScore.text = EncryptManager.getInstance().decode("OwIGFgBfRQ==") + numScoreStartAdd;
			
			if (numScoreStartAdd >= numScore)
			{
				numScoreStartAdd = numScore;
				break;
			}
		}
		
		// Overlapping calls all write this label; this final write shows the total as it stands.
		lnumScore.text = EncryptManager.getInstance().decode("OwIGFgBfRQ==")+numScore;
	}
	
	public void StartShowPopupWin()
	{
		StartCoroutine(EncryptManager.getInstance().decode("OwkGEzUKFRAVPwgH"));
	}
	
	IEnumerator ShowPopupWin()
	{
		// Waits briefly, then skips the popup if the level has already been marked finished.
		yield return new WaitForSeconds(0.05f);
		
		if (!isFinishLevel)
		popupGameWin.SetActive(true);
	}
	
	//----------------
	public void StartShowPopupLose()
	{
		StartCoroutine(EncryptManager.getInstance().decode("OwkGEzUKFRAVJA4aAQ=="));
	}
	
	IEnumerator ShowPopupLose()
	{
		yield return new WaitForSeconds(0.2f);
		
		if (!isFinishLevel)
		popupGameLose.SetActive(true);
	}
}
