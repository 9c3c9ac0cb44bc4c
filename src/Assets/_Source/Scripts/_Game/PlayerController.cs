/*
 * Runs the player ship: it caches its muzzle offsets, fires pooled bullets on a timer, and handles
 * trigger hits from enemies, bullets and pickups. A repeating loop first picks the pool prefab
 * names from the bullet type stored in CacheGame and then spawns one, two or three shots from the
 * stored bullet count, so ChangeTypeBullet must run before ChangeNumberBullet. Hits lower hp
 * through UpdateHpPlayer only while the isShowShield flag is false; that flag starts true and is
 * cleared by timed coroutines. At zero hp the ship resets the stored upgrades, loses a life,
 * destroys itself and either shows the lose popup or asks for a respawn.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	
	public int indexPlayer;
	/// <summary>
	/// Starting hp, captured in Start; it is the denominator for the hp bar fill and the percentage
	/// label.
	/// </summary>
	private float totalHp;
	
	public float hp;
	public GameObject shieldStart;
	
	//position bullet
	public Transform posAddBullet1;
	public Transform posAddBullet21;
	public Transform posAddBullet22;
	public Transform posAddBullet31;
	public Transform posAddBullet33;
	
	Transform playerTrans_Cache;
	/// <summary>
	/// Local offsets of the muzzle points, read once in Awake and added to the ship's local
	/// position for every shot.
	/// </summary>
	float posAdd1X_Cache,posAdd21X_Cache,posAdd22X_Cache,posAdd31X_Cache,posAdd33X_Cache;
	float posAdd1Y_Cache,posAdd21Y_Cache,posAdd22Y_Cache,posAdd31Y_Cache,posAdd33Y_Cache;
	
	/// <summary>
	/// Pool prefab names set by ChangeTypeBullet; nameOneBullet is used for the centre and side
	/// shots, nameThreeBullet for the delayed outer pair.
	/// </summary>
	string nameOneBullet;
	string nameThreeBullet;
	public string nameBulletDefault1;
	public string nameBulletDefault3;
	
	//var
	bool isShowShield = true;

	// Use this for initialization
	void Awake ()
	{
		// All five muzzle transforms must be assigned in the inspector; their localPosition is
		// relative to the ship, so the offsets stay valid wherever the ship moves.
		posAdd1X_Cache = posAddBullet1.transform.localPosition.x;
		posAdd21X_Cache = posAddBullet21.transform.localPosition.x;
		posAdd22X_Cache = posAddBullet22.transform.localPosition.x;
		posAdd31X_Cache = posAddBullet31.transform.localPosition.x;
		posAdd33X_Cache = posAddBullet33.transform.localPosition.x;
		
		posAdd1Y_Cache = posAddBullet1.transform.localPosition.y;
		posAdd21Y_Cache = posAddBullet21.transform.localPosition.y;
		posAdd22Y_Cache = posAddBullet22.transform.localPosition.y;
		posAdd31Y_Cache = posAddBullet31.transform.localPosition.y;
		posAdd33Y_Cache = posAddBullet33.transform.localPosition.y;
		
		playerTrans_Cache = gameObject.transform;
	}
	
	// Use this for initialization
	void Start ()
	{
		TCore.SoundManager.SoundPlayerShow();
		// Must run before any call to UpdateHpPlayer, because the bar and label divide by totalHp.
		totalHp = hp;
		// StartCoroutine with a string starts an IEnumerator method on this component by the name
		// returned at run time.
		StartCoroutine(EncryptManager.getInstance().decode("KQUNJhAJCQAR"));
		StartCoroutine(EncryptManager.getInstance().decode("OgQECxMANg0MDQ0NMw0ACzYRCRMd"));
	}
	
	IEnumerator AddBullet()
	{
		// Runs until the object is destroyed or the coroutine is stopped; each 0.22 s tick
		// refreshes the names before firing, so a type change from a pickup shows up on the next
		// volley.
		while(true)
		{
			yield return new WaitForSeconds(0.22f);
			ChangeTypeBullet();
			ChangeNumberBullet();
		}
	}
	
	//TRIGGER-------------
	void OnTriggerEnter2D(Collider2D collider)
	{
		//check bullet Enemy
		if (collider.tag == EncryptManager.getInstance().decode("ChQFCAARIAsABRg="))
		{
			// After the level is finished, enemy bullets are ignored entirely and are not
			// deactivated.
			if (MainScene.Instance.isFinishLevel) return;
			
			TCore.SoundManager.SoundPlayer_Enemy();
			
			BulletEnemy bulletEnemyCache = collider.GetComponent<BulletEnemy>();
			
			// While shielded there is no damage and no hit effect, but the bullet is still removed
			// below.
			if (!isShowShield){
				UpdateHpPlayer(bulletEnemyCache.power);
				
				if (hp>0)
				{
					// The hit effect spawns at the bullet's position, at z 10, only if the player
					// survived the damage.
					Transform go = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFjUJBBwAGkwrEQkJABE="), Vector3.zero, Quaternion.identity);
		        	go.localPosition = new Vector3(bulletEnemyCache.trans_cache.localPosition.x, bulletEnemyCache.trans_cache.localPosition.y, 10f); 
					
		        	go.gameObject.GetComponent<EffectManager>().StartHide();
				}
			}
			
			// The bullet goes back to the pool inactive, and its hpBullet is reset so that a
			// reused bullet starts fresh.
			MainScene.Instance.numEnemyBulletShow--;
			
			bulletEnemyCache.gameObject.SetActive(false);
			bulletEnemyCache.hpBullet = bulletEnemyCache.hpStart;
		}
		
		//check EnemyAll
		if (collider.tag == EncryptManager.getInstance().decode("DQ8MCRw="))
		{
			if (MainScene.Instance.isFinishLevel) return;
			
			TCore.SoundManager.SoundPlayer_Enemy();
			
			EnemyController enemyCache = collider.GetComponent<EnemyController>();
			
			if (!isShowShield){
				UpdateHpPlayer(enemyCache.power);
				
				enemyCache.updateHP((int)enemyCache.hp+3);	//bi dan 1 phat phai tru them mau
			}
		}
		//check bullet Boss
		if (collider.tag == EncryptManager.getInstance().decode("Cg4aFw=="))
		{
			TCore.SoundManager.SoundPlayer_Enemy();
			
			// This branch deals a fixed 100 damage and leaves the colliding object active.
			if (!isShowShield)
			UpdateHpPlayer(100);
			
			//Boss bullet khong bien mat
		}
		//check iteam
		if (collider.tag == EncryptManager.getInstance().decode("ARUMCSALAAgc"))
		{
			TCore.SoundManager.SoundPlayer_Item();
								
			ItemInEnemyManager it = collider.GetComponent<ItemInEnemyManager>();
			it.SetItemToPlayer();
				
			// The pickup effect spawns at the ship's position; ChangeShield runs after
			// SetItemToPlayer, so it sees whatever shield value that call stored in CacheGame.
			Transform go = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjEXAQYMFiwRAAg="), Vector3.zero, Quaternion.identity);
        	go.localPosition = new Vector3(playerTrans_Cache.localPosition.x, playerTrans_Cache.localPosition.y, 10f); 
				
        	go.gameObject.GetComponent<EffectManager>().StartHide();
			
			ChangeShield();
		}
	}
	
	
	//--------------------
	public void UpdateHpPlayer(float minusHp)
	{
		// hp is not clamped and can go below zero. Example: totalHp 500 and a hit of 100 take hp
		// from 500 to 400, giving fill 0.8 and label 80. Only hp is cast to int, so the division
		// stays float: hp 333.3 gives 333*100/500 = 66.6.
		hp -= minusHp;
		
		// Enabling the TweenScale on the bar's parent plays its scale animation on every hit.
		MainScene.Instance.hpPlayer.transform.parent.gameObject.GetComponent<TweenScale>().enabled = true;
		
		MainScene.Instance.hpPlayer.GetComponent<UISprite>().fillAmount = hp / totalHp;		
		MainScene.Instance.lHpPlayer.text = ((int)hp * 100 / totalHp) + EncryptManager.getInstance().decode("TQ==");
	
		if (hp <= 0)
		{
			Transform go = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROjUJCRgMFiEMAA=="), Vector3.zero, Quaternion.identity);
        	go.localPosition = new Vector3(playerTrans_Cache.localPosition.x, playerTrans_Cache.localPosition.y, 10f); 
		
        	go.gameObject.GetComponent<EffectManager>().StartHide();
		
			MainScene.Instance.lnumLifePlayer.gameObject.GetComponent<TweenScale>().enabled = true;		
		
			//reset cache
			MainScene.Instance.lHpPlayer.text = EncryptManager.getInstance().decode("WEQ=");
			// Resets the stored upgrades: one bullet, type 1 (which ChangeTypeBullet treats as the
			// default names) and shield value 2.
			CacheGame.SetNumberBulletShoot(1);
			CacheGame.SetTypeBullet(1);	
			CacheGame.SetShield(2);
			CacheGame.SetNumberLifePlayer(CacheGame.GetNumberLifePlayer()-1);
			MainScene.Instance.lnumLifePlayer.text = EncryptManager.getInstance().decode("") + CacheGame.GetNumberLifePlayer();
		
			TCore.SoundManager.SoundPlayerDie();
			
			// The flag is set before Destroy. Destroy takes effect at the end of the frame, so the
			// rest of this method still runs.
			MainScene.Instance.reloadPlayer.playerDied = true;
			Destroy(gameObject);
			
			// The lose popup shows only when no lives remain and the level is not already
			// finished; otherwise reloadPlayer respawns the ship.
			if (CacheGame.GetNumberLifePlayer() <= 0 && !MainScene.Instance.isFinishLevel)
			{	
				MainScene.Instance.StartShowPopupLose();
				return;
			}
				
			MainScene.Instance.reloadPlayer.StartRealoadPlayer();
		}
	}
	
	//--------------------
	
	public void ChangeTypeBullet()
	{
		// Types 2 to 10 map to fixed prefab name pairs; any other value, including 1, falls back
		// to the inspector default names.
		if (CacheGame.GetTypeBullet() == 2)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARVzoTAQ4FARFU");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARVzoTAQ4FARFW");
		}else if (CacheGame.GetTypeBullet() == 3)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARVjoCBw0NVQ==");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARVjoCBw0NVw==");
		}else if (CacheGame.GetTypeBullet() == 4)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARUToGCQxY");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARUToGCQxa");
		}else if (CacheGame.GetTypeBullet() == 5)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARUDoCGgQMClQ=");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARUDoCGgQMClY=");
		}else if (CacheGame.GetTypeBullet() == 6)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARUzocDQ0FCxJU");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARUzocDQ0FCxJW");
		}else if (CacheGame.GetTypeBullet() == 7)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARUjoVAQ8CVQ==");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARUjoVAQ8CVw==");
		}else if (CacheGame.GetTypeBullet() == 8)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARXToJAQYBEFQ=");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARXToJAQYBEFY=");
		}else if (CacheGame.GetTypeBullet() == 9)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARXDoVAA4MCgwdVA==");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARXDoVAA4MCgwdVg==");
		}else if (CacheGame.GetTypeBullet() == 10)
		{
			nameOneBullet = EncryptManager.getInstance().decode("ChQFCAARVFU6BQ4GClQ=");
			nameThreeBullet = EncryptManager.getInstance().decode("ChQFCAARVFU6BQ4GClY=");
		}else{
			//default
			nameOneBullet = EncryptManager.getInstance().decode("") + nameBulletDefault1;
			nameThreeBullet = EncryptManager.getInstance().decode("") + nameBulletDefault3;
		}
	}
	
	public void ChangeNumberBullet()
	{
		// Count 2 fires two side shots at the 21 and 22 offsets. Count 3 fires a centre shot now
		// and starts a coroutine by its run-time name. Any other count, including 1 and 0, fires a
		// single centre shot.
		if (CacheGame.GetNumberBulletShoot() == 2)
		{
			MainScene.Instance.numBulletPlayerUse += 2;
			
			Transform go21 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
        	go21.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd21X_Cache, playerTrans_Cache.localPosition.y + posAdd21Y_Cache, 10f); 
		
			go21.GetComponent<Bullet>().power *= 0.8f;
			
        	Transform go22 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
        	go22.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd22X_Cache, playerTrans_Cache.localPosition.y + posAdd22Y_Cache, 10f);      
			
			go22.GetComponent<Bullet>().power *= 0.8f;	
		}else if (CacheGame.GetNumberBulletShoot() == 3)
		{
			// The counter rises by 3 here although this branch spawns only one bullet directly.
			MainScene.Instance.numBulletPlayerUse += 3;
			
		    Transform go32 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
        	go32.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd1X_Cache, playerTrans_Cache.localPosition.y + posAdd1Y_Cache, 10f); 
			
			StartCoroutine(EncryptManager.getInstance().decode("LAQFBRwnEAkJDRVa"));
		}else{
			//1 vien
			MainScene.Instance.numBulletPlayerUse ++;
			
		    Transform go11 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameOneBullet, Vector3.zero, Quaternion.identity);
        	go11.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd1X_Cache, playerTrans_Cache.localPosition.y + posAdd1Y_Cache, 10f); 
		}
	}
	
	IEnumerator DelayBullet3()
	{
				// A 0.28 s wait is longer than the 0.22 s fire interval, so this pair appears
				// after the next volley has started. The pair uses the ship's position at spawn
				// time.
				yield return new WaitForSeconds(0.28f);
			
				Transform go31 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameThreeBullet, Vector3.zero, Quaternion.identity);
	        	go31.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd31X_Cache, playerTrans_Cache.localPosition.y + posAdd31Y_Cache, 10f); 
			
	        	Transform go33 = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(nameThreeBullet, Vector3.zero, Quaternion.identity);
	        	go33.localPosition = new Vector3(playerTrans_Cache.localPosition.x + posAdd33X_Cache, playerTrans_Cache.localPosition.y + posAdd33Y_Cache, 10f); 
	}
	
	//-------------------
	//Shield
	
	//su dung kem theo iteam
	public void ChangeShield()
	{
		// Only shield value 1 turns the shield on. Stopping the named coroutine before starting it
		// again restarts its timer instead of running two copies.
		if (CacheGame.GetShield() == 1)
		{
			StopCoroutine(EncryptManager.getInstance().decode("OgQkCxMANg0MDQ0NLREACA=="));
			StartCoroutine(EncryptManager.getInstance().decode("OgQkCxMANg0MDQ0NLREACA=="));
			
			isShowShield =true;
			shieldStart.SetActive(true);
		}
	}
	
	IEnumerator ReMoveShieldItem()
	{
		// After 6.8 s the shield is switched off, and the stored value 2 makes ChangeShield ignore
		// it until a value of 1 is stored again.
		yield return new WaitForSeconds(6.8f);
		isShowShield = false;
		shieldStart.SetActive(false);
		//reset
		CacheGame.SetShield(2);
	}
	
	IEnumerator RemoveShieldWhenStart()
	{
		// The grace shield at the start lasts 3 s, and sSpaceMove is hidden at the same time.
		yield return new WaitForSeconds(3.0f);
		MainScene.Instance.sSpaceMove.SetActive(false);
		isShowShield = false;
		shieldStart.SetActive(false);
	}
}
