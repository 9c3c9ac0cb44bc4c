/*
 * Runs one enemy. It starts, by name, coroutines that fire pooled enemy bullets at set intervals,
 * and it takes damage through updateHP, which Bullet calls. The first time hp falls to zero it
 * awards score reduced by a per-second counter, spawns a pooled explosion and drops any item.
 * Outside boss levels it also keeps the level manager's enemy list, counts and attack trigger in
 * step, then destroys itself. Both shooting coroutines share the scene-wide numEnemyBulletShow
 * counter and skip shots while the enemy is outside the cached left and right bounds.
 */
using ZalveLor.Encrypt;
using Holoville.HOTween.Path;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using TCore;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
	public string enemy_name;
	public int enemyNum;
	public int indexInListEnemy;
	public HOPath pathBackPoin;
	public HOPath pathPoinToAttack;
	public bool isCompletePoin;
	public int numberChoose;
	public GameObject itemInEnemy;
	public bool enemyIsDied;
	public string aniName;
	private Transform transformCache;
	private int timeEnemyDie;
	public float hp;
	private float hpStart;
	public float power;
	public int numScore;
	public Sprite s1Bullet;
	public Sprite s3Bullet;
	public Sprite s5Bullet;
	public int numBulletEnemyAddLevel;
	public int numBulletEnemyMax;
	public bool isStartShoot = true;
	private void Awake()
	{
		// Integer division allows one extra on-screen bullet per 20 levels, so level 45 gives 2.
		this.numBulletEnemyAddLevel = CacheGame.GetCurrentLevel() / 20;
		this.transformCache = base.gameObject.transform;
		this.hpStart = this.hp;
	}
	private void Start()
	{
		// Index into listEnemyShow, moved back by the number of enemies already killed. For
		// example, enemyNum 5 with totalEnemyStart 10 and totalEnemy 8 gives 5 - 1 - 2 = 2.
		// updateHP keeps the index aligned as other enemies die.
		this.indexInListEnemy = this.enemyNum - 1 - (MainScene.Instance.getLevelManager.totalEnemyStart - MainScene.Instance.getLevelManager.totalEnemy);
		// Random.Range on ints leaves out the maximum, so this is 1 or 2. The shooting rolls fire
		// only when they match it.
		this.numberChoose = UnityEngine.Random.Range(1, 3);
		if (MainScene.Instance.getLevelBoss.isLoadLevelBoss)
		{
			this.isStartShoot = true;
		}
		base.StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHA=="));
		base.StartCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHCUGEQcJAA=="));
	}
	public void StartAddTimeEnemyDie()
	{
		base.StartCoroutine(EncryptManager.getInstance().decode("KQUNMAwIACALDQwQIAwA"));
	}
	/// <summary>
	/// Subtracts the hit and runs the death sequence only the first time hp reaches zero or below.
	/// enemyIsDied stops a second hit before destruction from scoring again.
	/// </summary>
	public void updateHP(float hpMinus)
	{
		this.hp -= hpMinus;
		if (this.hp <= 0f && !this.enemyIsDied)
		{
			this.enemyIsDied = true;
			// Each second counted by AddTimeEnemyDie takes one point off the score. numScore 100
			// after 7 seconds gives 93, and no lower limit is applied here.
			int numScoreFinal = this.numScore - this.timeEnemyDie;
			MainScene.Instance.StartAddScore(numScoreFinal);
			SoundManager.SoundEnemyDie();
			Transform boomIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("LQcPAQYROiALDQwQIAwA"), Vector3.zero, Quaternion.identity);
			boomIns.localPosition = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 10f);
			boomIns.gameObject.GetComponent<EffectManager>().StartHide();
			if (!MainScene.Instance.getLevelBoss.isLoadLevelBoss)
			{
				// Removing by index depends on indexInListEnemy matching the list order. The loop
				// below moves every later enemy down by one so the indices stay valid for the next
				// death.
				MainScene.Instance.getLevelManager.listEnemyShow.RemoveAt(this.indexInListEnemy);
				MainScene.Instance.getLevelManager.totalEnemy--;
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(EncryptManager.getInstance().decode("DQ8MCRw=")))
				{
					// This enemy is also found by the tag search, but its own index is never
					// greater than itself, so only later enemies shift.
					if (enemy.GetComponent<EnemyController>().indexInListEnemy > this.indexInListEnemy)
					{
						enemy.GetComponent<EnemyController>().indexInListEnemy--;
					}
				}
				// An enemy that had reached its point also leaves the completed count, which keeps
				// it comparable with totalEnemy.
				if (this.isCompletePoin)
				{
					MainScene.Instance.getLevelManager.numEnemyComplete--;
				}
				if (this.itemInEnemy != null)
				{
					GameObject itemIns = (GameObject)UnityEngine.Object.Instantiate(this.itemInEnemy, base.gameObject.transform.localPosition, Quaternion.identity);
					itemIns.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
				}
				if (MainScene.Instance.getLevelManager.totalEnemy <= 0 && !MainScene.Instance.isFinishLevel)
				{
					MainScene.Instance.StartShowPopupWin();
				}
				// Once every remaining enemy has reached its point and no attack has begun, the
				// level manager starts the attack paths.
				if (MainScene.Instance.getLevelManager.totalEnemy == MainScene.Instance.getLevelManager.numEnemyComplete && !MainScene.Instance.getLevelManager.isStartAttack)
				{
					MainScene.Instance.getLevelManager.StartPathToAttack();
				}
			}
			else if (this.itemInEnemy != null)
			{
				// On boss levels the list and counters are left alone, and only the item drop
				// happens.
				GameObject itemIns = (GameObject)UnityEngine.Object.Instantiate(this.itemInEnemy, base.gameObject.transform.localPosition, Quaternion.identity);
				itemIns.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			}
			UnityEngine.Object.Destroy(base.gameObject);
			// These names match the ones passed to StartCoroutine. StopCoroutine with a string
			// reaches only coroutines that were started with a string.
			base.StopCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHA=="));
			base.StopCoroutine(EncryptManager.getInstance().decode("LQ8MCRw2DQoKHCUGEQcJAA=="));
			base.StopCoroutine(EncryptManager.getInstance().decode("KQUNMAwIACALDQwQIAwA"));
		}
	}
	/// <summary>
	/// Counts whole seconds from the StartAddTimeEnemyDie call until hp reaches zero or below. The
	/// count lowers the score updateHP awards.
	/// </summary>
	private IEnumerator AddTimeEnemyDie()
	{
		while (true)
		{
			yield return new WaitForSeconds(1f);
			this.timeEnemyDie++;
			if (this.hp <= 0f)
			{
				break;
			}
		}
	}
	private IEnumerator EnemyShoot()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.58f);
			// Recomputes the on-screen cap every 0.58 seconds. It is 8 when both the player's
			// bullet count and bullet type differ from 1, 5 when exactly one does, and 3 when both
			// are 1. numBulletEnemyAddLevel is added on top, plus 3 more on levels 10, 40, 70 and
			// so on. At level 40 with both differing that is 8 + 2 + 3 = 13.
			if (CacheGame.GetNumberBulletShoot() != 1 && CacheGame.GetTypeBullet() != 1)
			{
				this.numBulletEnemyMax = 8;
			}
			else if (CacheGame.GetNumberBulletShoot() != 1 || CacheGame.GetTypeBullet() != 1)
			{
				this.numBulletEnemyMax = 5;
			}
			else
			{
				this.numBulletEnemyMax = 3;
			}
			this.numBulletEnemyMax += this.numBulletEnemyAddLevel;
			if (CacheGame.GetCurrentLevel() % 30 == 10)
			{
				this.numBulletEnemyMax += 3;
			}
			// Fires only when all of these hold: the enemy is inside the horizontal bounds, the
			// shared count is below the cap, a 1-or-2 roll matches numberChoose (about half the
			// ticks), shooting is enabled and y is -3 or higher.
			if (this.transformCache.localPosition.x >= MainScene.Instance.posLeftX_Cache)
			{
				if (this.transformCache.localPosition.x <= MainScene.Instance.posRightX_Cache)
				{
					if (MainScene.Instance.numEnemyBulletShow < this.numBulletEnemyMax)
					{
						int probabilityShoot = UnityEngine.Random.Range(1, 3);
						if (probabilityShoot == this.numberChoose && this.isStartShoot)
						{
							if (this.transformCache.localPosition.y >= -3f)
							{
								Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARIAsABRg="), Vector3.zero, Quaternion.identity);
								enemyBulletIns.localPosition = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 10f);
								enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = this.s1Bullet;
								MainScene.Instance.numEnemyBulletShow++;
								Vector3 posGunOrigi = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 0f);
								// gocban is subtracted from x to pick the aim point. At x -1 or
								// less it is drawn from -2 to 0, so the shot aims right of
								// straight down. At x 1 or more it is drawn from 0 to 2, so the
								// shot aims left. In between it can go either way.
								float gocban;
								if (this.transformCache.localPosition.x <= -1f)
								{
									gocban = UnityEngine.Random.Range(-2f, 0f);
								}
								else if (this.transformCache.localPosition.x < 1f && this.transformCache.localPosition.x > -1f)
								{
									gocban = UnityEngine.Random.Range(-2f, 2f);
								}
								else
								{
									gocban = UnityEngine.Random.Range(0f, 2f);
								}
								Vector3 posGun = new Vector3(this.transformCache.localPosition.x - gocban, this.transformCache.localPosition.y - 5f, 0f);
								// Builds a look rotation toward a point 5 units lower and shifted
								// by gocban. Only the z and w parts are kept, so the sprite turns
								// about the z axis alone.
								Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, base.transform.TransformDirection(Vector3.forward));
								enemyBulletIns.rotation = new Quaternion(0f, 0f, rotGun.z, rotGun.w);
							}
						}
					}
				}
			}
		}
	}
	private IEnumerator EnemyShootDouble()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.98f);
			// Every 0.98 seconds this uses caps of 6, 3 and 2 by the same rule, plus 4 on levels
			// where level % 30 is 10. It writes the same field as EnemyShoot but reads it straight
			// after, so each coroutine checks against its own value.
			if (CacheGame.GetNumberBulletShoot() != 1 && CacheGame.GetTypeBullet() != 1)
			{
				this.numBulletEnemyMax = 6;
			}
			else if (CacheGame.GetNumberBulletShoot() != 1 || CacheGame.GetTypeBullet() != 1)
			{
				this.numBulletEnemyMax = 3;
			}
			else
			{
				this.numBulletEnemyMax = 2;
			}
			this.numBulletEnemyMax += this.numBulletEnemyAddLevel;
			if (CacheGame.GetCurrentLevel() % 30 == 10)
			{
				this.numBulletEnemyMax += 4;
			}
			if (this.transformCache.localPosition.x >= MainScene.Instance.posLeftX_Cache)
			{
				if (this.transformCache.localPosition.x <= MainScene.Instance.posRightX_Cache && this.isStartShoot)
				{
					if (this.transformCache.localPosition.y >= -2.5f && MainScene.Instance.numEnemyBulletShow < this.numBulletEnemyMax)
					{
						// A 1–4 roll of 1 or 3 picks the seven-bullet fan, and 2 or 4 picks the
						// three-bullet fan. Either fan then needs a second 1–4 roll to equal
						// numberChoose, a one-in-four chance. The cap is checked once for the
						// whole fan, so a count of 5 against a cap of 6 can become 12.
						int numberBullet = UnityEngine.Random.Range(1, 5);
						if (numberBullet == 1 || numberBullet == 3)
						{
							int probabilityShoot = UnityEngine.Random.Range(1, 5);
							if (probabilityShoot == this.numberChoose)
							{
								Vector3 posGunOrigi = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 0f);
								// For k from -3 to 3 the drop is (4 - |k|) * 0.7. That is 2.8 for
								// the middle bullet and 0.7 for the outer ones, so the outermost
								// aim at (x - 3, y - 0.7), almost sideways.
								for (int k = -3; k < 4; k++)
								{
									float gocbanY;
									if (k <= 0)
									{
										gocbanY = (k + 4f) * 0.7f;
									}
									else
									{
										gocbanY = (-k + 4) * 0.7f;
									}
									Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARIAsABRg="), Vector3.zero, Quaternion.identity);
									// Fan bullets are spawned at 0.68 scale with their own sprite,
									// while single shots set only the sprite.
									enemyBulletIns.localScale = new Vector3(0.68f, 0.68f, 1f);
									enemyBulletIns.localPosition = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 10f);
									enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = this.s5Bullet;
									MainScene.Instance.numEnemyBulletShow++;
									Vector3 posGun = new Vector3(this.transformCache.localPosition.x - k, this.transformCache.localPosition.y - gocbanY, 0f);
									Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, base.transform.TransformDirection(Vector3.forward));
									enemyBulletIns.rotation = new Quaternion(0f, 0f, rotGun.z, rotGun.w);
								}
							}
						}
						else
						{
							int probabilityShoot = UnityEngine.Random.Range(1, 5);
							if (probabilityShoot == this.numberChoose)
							{
								Vector3 posGunOrigi = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 0f);
								// For j from -1 to 1 the drop is (5 - |j|) * 0.7. That is 3.5 for
								// the middle bullet and 2.8 for the two side bullets, which aim
								// one unit across.
								for (int j = -1; j < 2; j++)
								{
									float gocbanY;
									if (j <= 0)
									{
										gocbanY = (j + 5f) * 0.7f;
									}
									else
									{
										gocbanY = (-j + 5) * 0.7f;
									}
									Transform enemyBulletIns = PoolManager.Pools[EncryptManager.getInstance().decode("OA4GCBY=")].Spawn(EncryptManager.getInstance().decode("ChQFCAARIAsABRg="), Vector3.zero, Quaternion.identity);
									enemyBulletIns.localScale = new Vector3(0.68f, 0.68f, 1f);
									enemyBulletIns.localPosition = new Vector3(this.transformCache.localPosition.x, this.transformCache.localPosition.y, 10f);
									enemyBulletIns.gameObject.GetComponent<SpriteRenderer>().sprite = this.s3Bullet;
									MainScene.Instance.numEnemyBulletShow++;
									Vector3 posGun = new Vector3(this.transformCache.localPosition.x - j, this.transformCache.localPosition.y - gocbanY, 0f);
									Quaternion rotGun = Quaternion.LookRotation(posGun - posGunOrigi, base.transform.TransformDirection(Vector3.forward));
									enemyBulletIns.rotation = new Quaternion(0f, 0f, rotGun.z, rotGun.w);
								}
							}
						}
					}
				}
			}
		}
	}
}
