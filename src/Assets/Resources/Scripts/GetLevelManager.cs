/*
 * Spawns and drives the regular enemy waves of a level. StartSpawnLevel reads the level's enemy
 * and item data, creates every enemy inactive, and gives items to enemies at spaced spawn numbers.
 * Each enemy activates after its own delay, flies its start path and then a short path to its
 * formation point, where an arrival counter goes up. When the counter equals totalEnemy, an attack
 * round sends a few random living enemies along one shared attack path and then back along their
 * own back paths. The counter drops as each enemy leaves and rises again as it returns. Reaching
 * the total again starts the next round, so rounds repeat while enemies keep returning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween.Path;
using System.Linq;
using DG.Tweening;
using Holoville.HOTween;

public class GetLevelManager : MonoBehaviour
{
	/// <summary>
	/// Enemy prefabs looked up by enemy_name. SingleOrDefault throws on duplicate names and returns
	/// null when none match.
	/// </summary>
	public List<EnemyController> enemyList;
	public List<HOPath> pathsStartList;
	public List<HOPath> pathGoPoinList;
	public List<HOPath> pathBackPoinList;
	/// <summary>
	/// Also copied by the boss spawner in its Awake.
	/// </summary>
	public List<HOPath> pathAttackList;
	public List<GameObject> listItemInEnemy;
	/// <summary>
	/// Every spawned enemy in spawn order. Nothing here removes entries, so it may hold destroyed
	/// or died enemies.
	/// </summary>
	public List<GameObject> listEnemyShow;
	public List<GameObject> listEnemyChooseAttack;
	public int totalEnemy;
	public int totalEnemyStart;
	/// <summary>
	/// Enemies currently sitting at their formation points, compared with totalEnemy to trigger
	/// attack rounds.
	/// </summary>
	public int numEnemyComplete;
	public bool isStartAttack;
	/// <summary>
	/// Spawn number of the next enemy to carry an item, and the step between such enemies.
	/// </summary>
	int numLevelItemFist, numLevelItemNext;
	/// <summary>
	/// Next entry of the item list to hand out.
	/// </summary>
	int indexItem;

	#region singleton
	private static GetLevelManager instance;
	public int totalScore{ get; set;}


	public static GetLevelManager Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType<GetLevelManager>();
			return instance;
		}
	}
	#endregion

	public EnemyController GetEnemyByName(string name)
	{
		return enemyList.SingleOrDefault(d => d.enemy_name == name);
	}

	public HOPath GetPathStartByName(string name) 
	{
		return pathsStartList.SingleOrDefault(d => d.name == name);
	}

	public HOPath GetPathGoPoinByName(string number) 
	{
		// Matches paths whose name is a decoded fixed prefix followed by the entry's number, so
		// each entry's go and back paths are paired through that number.
		return pathGoPoinList.SingleOrDefault(d => d.name == EncryptManager.getInstance().decode("GAAdDDEKNQoMBg==")+ number);
	}

	public HOPath GetPathBackPoinByName(string number) 
	{
		return pathBackPoinList.SingleOrDefault(d => d.name == EncryptManager.getInstance().decode("GAAdDCcEBg41BwgH")+ number);
	}

	public LevelData levelData {get;set;}
	public EnemyItemData enemyItemData {get;set;}

	// Use this for initialization
	void Start ()
	{
	}

	public void StartSpawnLevel()
	{
		// Both data file names are decoded prefixes followed by the current level number.
		levelData = LevelLoader.ParserDataFromTxtFile<LevelData>(EncryptManager.getInstance().decode("BAQfAQk=")+CacheGame.GetCurrentLevel());
		totalEnemyStart = levelData.enemies.Length;
		totalEnemy = totalEnemyStart;
		enemyItemData = LevelLoader.ParserDataFromTxtFile<EnemyItemData>(EncryptManager.getInstance().decode("ARUMCSkAEwAJ")+CacheGame.GetCurrentLevel());
		// The first item goes to enemy number 5 to 12. Later items follow every 20/(items-1)
		// enemies by integer division: with 4 items the step is 6, so a first pick of 7 gives
		// items to enemies 7, 13, 19 and 25.
		numLevelItemFist = Random.Range (5,13);
		numLevelItemNext = 20/(enemyItemData.listEnemyItem.Length-1);
		StartGetListEnemy ();
	}

	void StartGetListEnemy()
	{
		// 1-based spawn number, used in the object name, as enemyNum and to place items.
		int numEnemy = 0;
		foreach (LevelData.Enemy enemy in levelData.enemies) {
			numEnemy++;
			EnemyController enemyController = GetEnemyByName (enemy.enemy_name);
			HOPath enemypathStart = GetPathStartByName (enemy.pathStart);
			HOPath enemypathGoPoin = GetPathGoPoinByName (enemy.number);
			HOPath enemypathBackPoin = GetPathBackPoinByName (enemy.number);
			SpawnEnemy (enemyController, enemy.time, enemypathStart, enemypathGoPoin, enemypathBackPoin, numEnemy);
		}
	}

	void SpawnEnemy(EnemyController enemy, float time, HOPath pathStart, HOPath pathGoPoin, HOPath pathBackPoin, int intDepth)
	{
		GameObject go = (GameObject)Instantiate (enemy.gameObject, Vector3.zero, Quaternion.identity);
		Transform goTransform = go.transform;
		// Placed at the start path's x/y with z 10 and left inactive until its delay ends.
		goTransform.localPosition = new Vector3 (pathStart.transform.localPosition.x, pathStart.transform.localPosition.y, 10);
		go.name = EncryptManager.getInstance().decode("LQ8MCRw6") + intDepth + EncryptManager.getInstance().decode("SExJEAwIADo=") + time;
		EnemyController enemyScript = go.GetComponent<EnemyController>();
		enemyScript.enemyNum = intDepth;
		enemyScript.pathBackPoin = pathBackPoin;
		enemyScript.enemyIsDied = false;
		listEnemyShow.Add(goTransform.gameObject);
		// Items are handed out only while entries remain, and the threshold moves on after each
		// hand-out.
		if (intDepth == numLevelItemFist && indexItem < enemyItemData.listEnemyItem.Length) {
			GameObject itemEnemy = GetItemEnemyByName (enemyItemData.listEnemyItem [indexItem].item_name);
			numLevelItemFist += numLevelItemNext;
			indexItem++;
			enemyScript.itemInEnemy = itemEnemy;

		}
		go.SetActive (false);
		StartCoroutine (ChangePathStartStep1 (time,goTransform, pathStart, pathGoPoin));
	}

	IEnumerator ChangePathStartStep1(float time, Transform enemy, HOPath pathStart, HOPath pathToPoin)
	{
		// Every enemy waits a fixed 1.6 s before its own time delay, so an entry with time 2
		// appears at about 3.6 s.
		yield return new WaitForSeconds (1.6f);
		StartCoroutine (ChangePathStart (time,enemy, pathStart, pathToPoin));
	}

	IEnumerator ChangePathStart(float time, Transform enemy, HOPath pathStart, HOPath pathToPoin)
	{
		yield return new WaitForSeconds (time);
		enemy.gameObject.SetActive (true);
		enemy.gameObject.GetComponent<EnemyController>().StartAddTimeEnemyDie();
		// 8 s along the start path, then 1 s to the formation point.
		enemy.DOPath(pathStart.Points,8f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
			ChangePathToPoin(enemy, pathToPoin);
		});
	}

	void ChangePathToPoin(Transform enemy, HOPath pathToPoin)
	{
		// Unity's overloaded null check skips enemies that were destroyed meanwhile.
		if (enemy != null) {
			EnemyController enemyScript = enemy.gameObject.GetComponent<EnemyController> ();
			enemy.DOPath(pathToPoin.Points,1f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
				// Only living arrivals are counted. The round starts on the arrival that makes the
				// count exactly equal totalEnemy.
				if (!enemyScript.enemyIsDied) {
					numEnemyComplete++;
					enemyScript.isCompletePoin = true;
					enemyScript.isStartShoot = false;
					if (numEnemyComplete == totalEnemy) {
						StartPathToAttack ();
					}
				}
			});
		}
	}

	public void StartPathToAttack()
	{
		// Starts a coroutine by a name string decoded at runtime.
		StartCoroutine(EncryptManager.getInstance().decode("OxUIFhE1BBENPA4oEBEEBg42HAQZVg=="));
	}

	IEnumerator StartPathToAttackStep2()
	{
		int numEnemyAttack;
		// Round size follows totalEnemy, with exclusive upper bounds: over 20 gives 4 or 5, 11 to
		// 20 gives 3 or 4, 6 to 10 gives 2 or 3, and anything below 6 gives 1.
		if (totalEnemy > 20) {
			numEnemyAttack = Random.Range (4, 6);
		} else if (totalEnemy > 10) {
			numEnemyAttack = Random.Range (3, 5);
		} else if (totalEnemy > 5) {
			numEnemyAttack = Random.Range (2, 4);
		} else if (totalEnemy >= 2) {
			numEnemyAttack = Random.Range (1, 2);
		} else {
			numEnemyAttack = 1;
		}
		isStartAttack = true;
		HOPath pathAttack = pathAttackList[Random.Range(0, pathAttackList.Count)];
		// A fresh copy, so chosen enemies can be removed without touching listEnemyShow.
		listEnemyChooseAttack = new List<GameObject> (listEnemyShow);
		for (int i = 0; i < numEnemyAttack; i++)
		{
			yield return new WaitForSeconds(0.35f);
			if (listEnemyChooseAttack.Count > 0) {
				int index = Random.Range (0, listEnemyChooseAttack.Count);
				GameObject enemyPoinToAttack = listEnemyChooseAttack [index];
				// A null or died pick uses up that turn without a retry and stays in the copy. A
				// living pick is removed so it cannot be chosen twice, and it leaves the formation
				// count.
				if (enemyPoinToAttack != null && !enemyPoinToAttack.GetComponent<EnemyController> ().enemyIsDied) {
					listEnemyChooseAttack.RemoveAt (index);
					EnemyController enemyAttackScript = enemyPoinToAttack.GetComponent<EnemyController> ();
					enemyAttackScript.isStartShoot = true;
					enemyAttackScript.isCompletePoin = false;
					numEnemyComplete--;
					Transform enemyPoinToAttack_Trans = enemyPoinToAttack.transform;
					ChangePathToAttack (enemyPoinToAttack_Trans, pathAttack);
				}
			}
		}
		// isStartAttack is true only while this selection loop runs, not during the flights.
		listEnemyChooseAttack = null;
		isStartAttack = false;
	}


	void ChangePathToAttack(Transform enemyAttack, HOPath pathAttack)
	{
		if (enemyAttack != null) {
            TCore.SoundManager.SoundEnemyShow();
			// 16 s along the attack path. The shooting flag is cleared on arrival, and then the
			// return leg starts.
			enemyAttack.DOPath(pathAttack.Points,16f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
				enemyAttack.gameObject.GetComponent<EnemyController>().isStartShoot = false;
				StartCoroutine(StartPathBackPoin(enemyAttack));
			});
		}
	}

	IEnumerator StartPathBackPoin(Transform enemy)
	{
		yield return new WaitForSeconds (0.2f);
		if (enemy != null) {
			EnemyController enemyScript = enemy.gameObject.GetComponent<EnemyController>();
			HOPath pathBackPoin = enemyScript.pathBackPoin;
			// The enemy jumps to the back path's x/y with z 0 before a 3.9 s flight back. Its
			// arrival is counted the same way as the first arrival.
			enemy.localPosition = new Vector3 (pathBackPoin.transform.localPosition.x, pathBackPoin.transform.localPosition.y, 0);
			enemy.DOPath(pathBackPoin.Points,3.9f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
				if (!enemyScript.enemyIsDied) {
					numEnemyComplete++;
					enemyScript.isCompletePoin = true;
					if (numEnemyComplete == totalEnemy) {
						StartPathToAttack ();
					}
				}
			});
		}
	}

	public GameObject GetItemEnemyByName(string name)
	{
		// Matches by item_name on each item's ItemInEnemyManager, and throws on duplicates.
		return listItemInEnemy.SingleOrDefault(d => d.GetComponent<ItemInEnemyManager>().item_name == name);
	}

	void SetItemToEnemy()
	{
		// Gives each item entry a target spawn number, starting at 5 to 13 and spaced by
		// 20/(items-1), the same scheme StartSpawnLevel applies step by step.
		int numEnemy = Random.Range (5, 14);
		int plus = 20 / (enemyItemData.listEnemyItem.Length - 1);
		foreach (EnemyItemData.EnemyItem item in enemyItemData.listEnemyItem) {
			item.numEnemy = numEnemy;
			numEnemy += plus;
		}
	}

	void SpawnItemEnemy(GameObject enemyCheck)
	{
		// Gives the enemy the item whose target number equals its enemyNum. If several match, the
		// last one wins.
		foreach (EnemyItemData.EnemyItem item in enemyItemData.listEnemyItem) {
			if (enemyCheck.GetComponent<EnemyController> ().enemyNum == item.numEnemy) {
				GameObject itemEnemy = GetItemEnemyByName (item.item_name);
				enemyCheck.GetComponent<EnemyController> ().itemInEnemy = itemEnemy;
			}
		}
	}
}
