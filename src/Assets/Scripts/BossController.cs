/*
 * Runs a boss enemy: its hit points, its clipped HP bar, its timed shooting patterns and its
 * death. Start sets the live bullet cap from the current level, stores the starting hp and picks a
 * number from 1 to 3 that later rolls must match before a volley fires, then starts four
 * coroutines whose names come from EncryptManager's decode. Each shooting loop checks that the
 * boss's local x lies between MainScene's left and right bounds and adds each spawned bullet to
 * MainScene.Instance.numEnemyBulletShow, the shared counter the caps are compared against.
 * updateHP lowers hp and redraws the bar, and on the drop to zero or below it awards the score
 * minus the seconds counted by AddTimeEnemyDie, spawns an explosion, may drop an item and destroys
 * the boss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using TCore;
public class BossController : MonoBehaviour {
	public string enemy_name;
	
	/// <summary>
	/// Fixed in Start to 1, 2 or 3; a shot fires only when a fresh roll equals it, so the odds
	/// depend on the roll's range, not on this value.
	/// </summary>
	int numberChooseShoot;
	
	public List<GameObject> itemInEnemy;
	
	/// <summary>
	/// Seconds of boss life counted by AddTimeEnemyDie, subtracted from numScore on death.
	/// </summary>
	private int timeBossDie = 0;
	
	public float hp;
	/// <summary>
	/// Starting hp, the divisor that turns remaining hp into the bar fraction.
	/// </summary>
	private float totalHpStart;
	
	public int numScore;
	
	/// <summary>
	/// Overwritten in Start; the shooting loops only add volleys while the shared bullet count is
	/// below it.
	/// </summary>
	public int maxBulletBoss;
	
	/// <summary>
	/// Extra bullet allowance, one per full 20 levels by integer division.
	/// </summary>
	public int numBulletEnemyAddLevel;
	
	public Sprite s3bulletBoss;
	public Sprite s5bulletBoss; //set Sprite bullet
    
    private Transform transGameObj_Cache;
	
	//========
	public tk2dClippedSprite tk2dClippedHpBoss;
    private Rect rect; // location of the HP bar part of the sprite to clip
    /// <summary>
    /// Overwritten in Awake with the parent of the clipped bar sprite, so the whole bar is shown or
    /// hidden through this object.
    /// </summary>
    public GameObject parentHpFilledBoss_Cache;

	public List<GameObject> enemyChild;
	
/// <summary>
/// Needs tk2dClippedHpBoss assigned, or the parent lookup throws; the clip rect set here is
/// replaced on every hit by updateHP.
/// </summary>
void Awake(){
rect = new Rect(1,0,1,1);
transGameObj_Cache = this.gameObject.transform;
parentHpFilledBoss_Cache = tk2dClippedHpBoss.transform.parent.gameObject;
tk2dClippedHpBoss.ClipRect = rect;
}
	// Use this for initialization
	
	//===========

	//=========
    void Start () {
	// Example: level 40 gives 12 + 40/20 = 14; level 25 gives 6 + 1 = 7; level 19 gives 6 + 0 = 6.
	if(CacheGame.GetCurrentLevel()%20 == 0){
	maxBulletBoss = 12;
	}else{
	maxBulletBoss = 6;
	}//end if(CacheGame.GetCurrentLevel()%20 == 0)
	
	numBulletEnemyAddLevel = CacheGame.GetCurrentLevel()/20;
	
	maxBulletBoss = maxBulletBoss + numBulletEnemyAddLevel;
	
	totalHpStart = hp;
	
	// Random.Range with int arguments excludes the upper bound, so this is 1, 2 or 3.
	numberChooseShoot = Random.Range (1,4);
	
	// StartCoroutine with a string looks up a method of that name on this component, so each
	// decoded name must match one.
	StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HAQ=="));
	StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HASwBCQA="));
	StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHCUGEQcJAA=="));
	StartCoroutine(EncryptManager.getInstance().decode("KQUNMAwIACALDQwQIAwA"));		
}//end Start
	
	//=========================
	
	private void StartShoot(){
		// These are the same four starts as in Start; calling this while earlier copies still run
		// starts second copies alongside them.
		StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HAQ=="));
		StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HASwBCQA="));
		StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHCUGEQcJAA=="));
		StartCoroutine(EncryptManager.getInstance().decode("KQUNMAwIACALDQwQIAwA"));	
	}//end StartShoot
	
	//===========
	public void updateHP(float hpMinus){
		if(hp<=0) return; //died already: a later hit in the same frame
		hp = hp - hpMinus;
		
		parentHpFilledBoss_Cache.SetActive(true);
		
		// Example: 30 of 100 hp gives 0.3, so the clip x below becomes -0.7.
		float hpPercent = hp/totalHpStart;
	
		// The clamp keeps x between -1 (hp at or below zero) and 0 (hp at or above the start
		// value).
		rect.x = -(1.0f - hpPercent);
        if (rect.x < -1.0f)
            rect.x = -1.0f;
        else if (rect.x > 0.0f)
            rect.x = 0.0f;
		
		tk2dClippedHpBoss.ClipRect = rect;
        // Starts one more coroutine by a decoded name on every hit.
        StartCoroutine(EncryptManager.getInstance().decode("IQ8fNxUXDBEAIDE="));
		
		if(hp<=0){

			// Example: numScore 500 and 40 counted seconds give 460; the result is not floored at
			// zero.
			int numScoreFinal = numScore - timeBossDie;

			MainScene.Instance.StartAddScore(numScoreFinal);

			SoundManager.SoundBossDie();
			// The pool and prefab names are decoded at runtime; the explosion takes the boss's x
			// and y at z 10.
			Transform boomIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROiALDQwQIAwA"), Vector3.zero, Quaternion.identity);
            boomIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10);
			boomIns.gameObject.GetComponent<EffectManager>().StartHide();
			
			//item drop:
			if(itemInEnemy!=null && itemInEnemy.Count > 0){
			    // With int bounds Range excludes Count, so each listed item has an equal chance of
			    // being picked.
			    Instantiate(itemInEnemy[Random.Range(0, itemInEnemy.Count)], gameObject.transform.localPosition, Quaternion.identity);
			}
			
			//end item drop
			
			//disagbleLvBoss
			MainScene.Instance.enemyParentLvBoss.gameObject.SetActive(false);
			
			//if finishlevel wait to show back ground Mu
			if(!MainScene.Instance.isFinishLevel){
				MainScene.Instance.StartShowPopupWin();
			}
			
			// Destroy takes effect at the end of the frame, so the StopCoroutine calls below still
			// run on this object.
			Destroy(gameObject);
			//child will destroy!
			StopCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HAQ=="));
			StopCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHCUGEQcJAA=="));
			StopCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HASwBCQA="));
			StopCoroutine(EncryptManager.getInstance().decode("KQUNMAwIACALDQwQIAwA"));	
		}//end if(hp<=0)
	}//end updateHP
	
	//=========
	
	//========
	#region == Coroutine==
	
	private IEnumerator AddTimeEnemyDie(){
		// Counts whole seconds; the loop ends on the first tick that finds hp at or below zero.
		while(true){
			yield return new WaitForSeconds(1f);
			timeBossDie++;
			
			if(hp <= 0){
				break;
			}
			
		}//end while
	}//end AddTimeEnemyDie
	
	//=========
	private IEnumerator InvSpriteHP(){
		// Hides the bar half a second after this coroutine starts.
		yield return new WaitForSeconds(0.5f);
		parentHpFilledBoss_Cache.SetActive(false);
	}
	
	//=========
	private IEnumerator EnemyShootOne(){
		// Every 0.56 s, when the boss is inside the screen bounds and the bullet count is under
		// the cap, rolls once for a single shot.
		while(true){
			yield return new WaitForSeconds(0.56f); // shoot
			
			if(transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache){ // in left game screen
				if(transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache){ // in right game screen
					if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss){
	
					//probability Shoot:
					int probalityShootMin1 = Random.Range(1,4);
			// Range(1,4) gives 1 to 3, so this matches one roll in three.
			if(probalityShootMin1 == numberChooseShoot){
						//init Bullet
						Transform bossBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARJwoWGw=="),Vector3.zero, Quaternion.identity);
                        bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10);

						MainScene.Instance.numEnemyBulletShow++;
						
						Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);

						float gocban;
						// The aim offset steers toward the middle: at x <= -1.5 gocban is in
						// [-2,0], so target x = x - gocban lies 0 to 2 units right; at x >= 1.5 it
						// lies 0 to 2 units left; in between it can go 2 units either way.
						if(transGameObj_Cache.localPosition.x<=-1.5){
							gocban = Random.Range (-2f, 0);
						}else if((transGameObj_Cache.localPosition.x>-1.5)&&(transGameObj_Cache.localPosition.x<1.5)){
						    gocban = Random.Range (-2f, 2f);
						}else{
							gocban = Random.Range (0, 2f);
						}//end if(transform.localPosition.x<=-1.5)
						
						// The target is always 5 units below the boss, so shots head downward.
						Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - gocban, transGameObj_Cache.localPosition.y-5, 0);
	
 					    // LookRotation faces the aim vector with the boss's forward as up; only
 					    // its z and w parts are copied into the bullet's rotation.
 					    Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
	 					bossBulletIns.rotation = new Quaternion(0,0,rotGun.z, rotGun.w);
	
					}//end if(probalityShootMin1 == numberChooseShoot)
					
					}//end if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss)	
				}//end if(transform.localPosition.x <= MainScene.Instance.posRightX_Cache)
			}//end if(transform.localPosition.x >= MainScene.Instance.posLeftX_Cache)		
		}//end while
	}//end EnemyShootOne

	//======
	public void StartShootIdle(){
		// Starts one coroutine by a decoded name; each call starts another copy.
		StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHC4HASwBCQA="));
	}
	
	//========
	private IEnumerator EnemyShootOneIdle(){
		// numBullet counts loop passes, not spawns, so the burst ends after four passes even if
		// the boss was off screen for some of them.
		int numBullet = 0;
	
		while(true){
			yield return new WaitForSeconds(0.2f); // shoot
			numBullet++;
			
			if(transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache){ // in left game screen
				if(transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache){ // in right game screen
					//init Bullet
					Transform bossBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARJwoWGw=="),Vector3.zero, Quaternion.identity);
                    bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10);

					MainScene.Instance.numEnemyBulletShow++;
						
					Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);

					float gocban;
					// Same steering as EnemyShootOne, with a 3-unit spread instead of 2.
					if(transGameObj_Cache.localPosition.x<=-1.5){
							gocban = Random.Range (-3f, 0);
						}else if((transGameObj_Cache.localPosition.x>-1.5)&&(transGameObj_Cache.localPosition.x<1.5)){
						    gocban = Random.Range (-3f, 3f);
						}else{
							gocban = Random.Range (0, 3f);
						}//end if(transform.localPosition.x<=-1.5)

						Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x - gocban, transGameObj_Cache.localPosition.y-5, 0);
	
 					    Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
	 					bossBulletIns.rotation = new Quaternion(0,0,rotGun.z, rotGun.w);	
					
				}//end if(transform.localPosition.x <= MainScene.Instance.posRightX_Cache)
			}//end if(transform.localPosition.x >= MainScene.Instance.posLeftX_Cache)
			
			// Exits after four passes, or once the count is strictly above the cap.
			if(numBullet >= 4 || MainScene.Instance.numEnemyBulletShow>maxBulletBoss){
				break;
			}//end if(numBullet >= 4 || MainScene.Instance.numEnemyBulletShow>maxBulletBoss)
		}//end while
	}//end EnemyShootOneIdle

	//====
	private IEnumerator EnemyShootDouble(){
		while(true){
			// Once a second, inside the screen bounds, tries either a 7-bullet or a 3-bullet fan.
			yield return new WaitForSeconds(1f);
	
			if(transGameObj_Cache.localPosition.x >= MainScene.Instance.posLeftX_Cache){ // in left game screen
				if(transGameObj_Cache.localPosition.x <= MainScene.Instance.posRightX_Cache){ // in right game screen
					
					// Gives 1 to 4: values 1 and 3 (half the rolls) try the 7-bullet fan, 2 and 4
					// the 3-bullet fan.
					int numberBullet = Random.Range(1,5);
	
					if(numberBullet == 1 || numberBullet==3){
									
						//probality Shoot:
					int probalityShootMin2 = Random.Range(1,10);
					
				    // Range(1,10) gives 1 to 9, so this fan fires on one roll in nine.
				    if(probalityShootMin2 == numberChooseShoot){
						Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
						
						// The cap is checked once per fan, so a fan started just under it can push
						// the count up to 6 past the cap.
						if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss){
							
						// For j from -3 to 3, gocbanY is 0.7, 1.4, 2.1, 2.8, 2.1, 1.4, 0.7, so the
						// centre bullet aims straight down and the outer ones flatter to the
						// sides; for j = -3 the target lies 3 units right and 0.7 down.
						for(int j= -3 ; j<4 ; j++){
							
							float gocbanY;
							
							if(j<=0){
								gocbanY = (j+4)*0.7f;
							}else{
								gocbanY = ((-j)+4)*0.7f;
							}//end if(j<=0)
							
							Transform bossBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARIAsABRg="),Vector3.zero, Quaternion.identity);
							bossBulletIns.localScale = new Vector3(0.66f,0.66f,1f);
                            bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10);

							// The sprite is set on the pooled instance at every spawn.
							bossBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s5bulletBoss;
						
							MainScene.Instance.numEnemyBulletShow++;

 					        Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x-j, transGameObj_Cache.localPosition.y - gocbanY, 0);
	
 					        Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
	 					    bossBulletIns.transform.rotation = new Quaternion(0,0,rotGun.z, rotGun.w);
						
							
						}//end for(int j= -3 ; j<4 ; j++)
						}//end if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss)
					
					}//end if(probalityShootMin2 == numberChooseShoot)
					}else{
						
						//probality Shoot:
					int probalityShootMin3 = Random.Range(1,5);
					
				    // Range(1,5) gives 1 to 4, so this fan fires on one roll in four.
				    if(probalityShootMin3 == numberChooseShoot){
					    Vector3 posGunOrigi = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 0);
						
						// Checked once per fan, so the count can end up to 2 past the cap.
						if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss){
							
						// For j = -1, 0, 1, gocbanY is 2.8, 3.5, 2.8: a narrower, steeper fan than
						// the 7-bullet one.
						for(int j= -1 ; j<2 ; j++){
							
							float gocbanY;
							
							if(j<=0){
								gocbanY = (j+5)*0.7f;
							}else{
								gocbanY = ((-j)+5)*0.7f;
							}//end if(j<=0)
							
							Transform bossBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARIAsABRg="),Vector3.zero, Quaternion.identity);
							bossBulletIns.localScale = new Vector3(0.5f,0.5f,1f); 
                            bossBulletIns.localPosition = new Vector3(transGameObj_Cache.localPosition.x, transGameObj_Cache.localPosition.y, 10);

							bossBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = s3bulletBoss;
						
							MainScene.Instance.numEnemyBulletShow++;

 					        Vector3 posGun = new Vector3(transGameObj_Cache.localPosition.x-j, transGameObj_Cache.localPosition.y - gocbanY, 0);
	
 					        Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, transform.TransformDirection(Vector3.forward));
	 					    bossBulletIns.rotation = new Quaternion(0,0,rotGun.z, rotGun.w);
						
							
						}//end for(int j= -1 ; j<2 ; j++)
						}//end if(MainScene.Instance.numEnemyBulletShow < maxBulletBoss)
					
					}//end if(probalityShootMin3 == numberChooseShoot)
						
					}//end if(numberBullet == 1 || numberBullet==3)
			
			}//end if(transform.localPosition.x <= MainScene.Instance.posRightX_Cache)
			}//end if(transform.localPosition.x >= MainScene.Instance.posLeftX_Cache)
		}//end while
	}//end EnemyShootDouble

    #endregion
}
