/*
 * Runs boss levels. On Awake it checks the current level number: on a boss level it spawns the
 * bosses itself, and on any other level it hands spawning to the level manager, switching the
 * background music either way. For a boss level it reads the level's enemy entries and spawns one
 * boss per entry at a random start path. Each boss then moves through a chain of coroutines and
 * DOTween path moves. After each leg the boss shoots and releases a burst of child enemies along
 * an attack path, then waits and picks a new left or right path, repeating while the boss exists.
 * The attack paths are copied from the level manager, so that manager must be reachable through
 * MainScene before this Awake runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween.Path;
using System.Linq;
using DG.Tweening;
using Holoville.HOTween;

public class GetLevelBoss : MonoBehaviour
{
	/// <summary>
	/// Boss prefabs looked up by enemy_name. SingleOrDefault throws when two share a name and
	/// returns null when none match.
	/// </summary>
	public List<BossController> enemyBossList;
	/// <summary>
	/// Candidate entry paths. A boss is placed at the chosen path's x/y and then follows its
	/// points.
	/// </summary>
	public List<HOPath> pathsStartBossList;
	public List<HOPath> pathLeftList;
	public List<HOPath> pathRightList;
	/// <summary>
	/// Private copy of the level manager's attack paths, taken in Awake.
	/// </summary>
	private List<HOPath> pathAttackList;
	/// <summary>
	/// Last chosen roaming path. It is shared by all bosses and overwritten on each pick, and is
	/// read only right after being set.
	/// </summary>
	private HOPath pathBossMove;
	public int totalEnemyBoss;
	public List<int> indexLevelBoss;
	public bool isLoadLevelBoss;

	#region singleton
	private static GetLevelBoss instance;
	public int totalScore{ get; set;}


	/// <summary>
	/// Finds the component in the scene on first access and caches it. It stays null if none
	/// exists.
	/// </summary>
	public static GetLevelBoss Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType<GetLevelBoss>();
			return instance;
		}
	}
	#endregion

	public BossController GetBossByName(string name)
	{
		return enemyBossList.SingleOrDefault(d => d.enemy_name == name);
	}

	public LevelData levelData {get;set;}
	public EnemyItemData enemyItemData {get;set;}

	void Awake()
	{
		// Copied before any spawning so boss children fly the same attack paths as ordinary waves.
		pathAttackList = new List<HOPath> (MainScene.Instance.getLevelManager.pathAttackList);
		int curLevel = CacheGame.GetCurrentLevel ();

		// A fixed set of level numbers marks boss levels. Any other level goes to the regular wave
		// spawner.
		if (curLevel == 3 || curLevel == 10 || curLevel == 20 || curLevel == 25 || curLevel == 35
			|| curLevel == 40 || curLevel == 45 || curLevel == 55 || curLevel == 60 || curLevel == 66
			|| curLevel == 77 || curLevel == 80 || curLevel == 90 || curLevel == 100 || curLevel == 105) {
			isLoadLevelBoss = true;
			StartSpawnLevel ();
            // Each branch starts one background track and stops the other.
            TCore.SoundManager.PlayMain2BG();
            TCore.SoundManager.StopMainBG();
        }
		else {
			isLoadLevelBoss = false;
			MainScene.Instance.getLevelManager.StartSpawnLevel ();
            TCore.SoundManager.PlayMainBG();
            TCore.SoundManager.StopMain2BG();
        }
    }

	// Use this for initialization
	void Start ()
	{
	}

	void StartSpawnLevel()
	{
		// The level file name is a decoded prefix followed by the current level number.
		// totalEnemyBoss is the count of its enemy entries.
		levelData = LevelLoader.ParserDataFromTxtFile<LevelData>(EncryptManager.getInstance().decode("BAQfAQk=")+CacheGame.GetCurrentLevel());
		totalEnemyBoss = levelData.enemies.Length;
		StartGetBoss ();
	}

	void StartGetBoss()
	{
		// All entries spawn at once, and no timing field is read here. Each boss picks its own
		// random start path, so two bosses may share one.
		foreach (LevelData.Enemy enemy in levelData.enemies) {
			BossController boss = GetBossByName (enemy.enemy_name);
			HOPath pathStart = pathsStartBossList [Random.Range (0, pathsStartBossList.Count)];
			SpawnEnemyBoss (boss, pathStart);

		}
	}
		
	void SpawnEnemyBoss(BossController enemy, HOPath pathStart)
	{
		// Parented under the cached enemy parent, then moved to the start path's x/y with z 0.
		GameObject go = (GameObject)Instantiate (enemy.gameObject, Vector3.zero, Quaternion.identity);
		Transform goTransform = go.transform;
		goTransform.parent = MainScene.Instance.parentEnemy_Cache;
		goTransform.localPosition = new Vector3 (pathStart.transform.localPosition.x, pathStart.transform.localPosition.y, 0);
		go.gameObject.name = EncryptManager.getInstance().decode("LQ8MCRw6Jyo2Ow==");
        StartCoroutine(ChangePathStart(goTransform, pathStart));
	}

	IEnumerator ChangePathStart(Transform trans_Boss, HOPath pathStart)
	{
		// After a 2 s delay the boss makes a 16 s linear Catmull-Rom move along the start path. On
		// arrival it shoots, and the roaming loop and the first child burst start together.
		yield return new WaitForSeconds (2);
        TCore.SoundManager.SoundEnemyShow();
		trans_Boss.DOPath(pathStart.Points,16f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
			StartCoroutine(ChangePathBossMove(trans_Boss));
			trans_Boss.gameObject.GetComponent<BossController>().StartShootIdle();
			StartCoroutine(StartPathEnemyChild(trans_Boss));
		});
	}

	IEnumerator ChangePathBossMove(Transform trans_Boss)
	{
		yield return new WaitForSeconds (3);
		if (trans_Boss.gameObject != null) {
			// A non-negative x scale picks from the right list, and a negative scale picks from
			// the left list.
			if (trans_Boss.localScale.x >= 0) {
				pathBossMove = pathRightList [Random.Range (0, pathRightList.Count)];
				
			} else {
				pathBossMove = pathLeftList [Random.Range (0, pathLeftList.Count)];
			}
            TCore.SoundManager.SoundEnemyShow();
			// Each leg's completion restarts this coroutine, so the boss keeps roaming in cycles
			// of a 3 s pause and a 16 s move, with a burst of children after every leg.
			trans_Boss.DOPath(pathBossMove.Points,16f,PathType.CatmullRom,PathMode.Full3D,10).SetEase(Ease.Linear).OnComplete(() => {
				trans_Boss.gameObject.GetComponent<BossController>().StartShootIdle();
				StartCoroutine(ChangePathBossMove(trans_Boss));
				StartCoroutine(StartPathEnemyChild(trans_Boss));
			});
		}
	}

	IEnumerator StartPathEnemyChild(Transform trans_Boss)
	{
		// Random.Range with ints excludes the upper bound, so a burst has 3 to 6 children. All of
		// them share one attack path and one randomly chosen child type.
		int numEnemyAttack = Random.Range (3,7);
		HOPath pathAttack = pathAttackList[Random.Range(0, pathAttackList.Count)];
		GameObject enemyChild = trans_Boss.gameObject.GetComponent<BossController>().enemyChild[Random.Range(0, trans_Boss.gameObject.GetComponent<BossController>().enemyChild.Count)];

		for (int i = 0; i < numEnemyAttack; i++)
		{
			// Children appear 0.35 s apart at the boss's current local position, so a burst of 6
			// takes about 2.1 s.
			yield return new WaitForSeconds(0.35f);
			if (trans_Boss.gameObject != null) {
				GameObject go = (GameObject)Instantiate (enemyChild, trans_Boss.localPosition, Quaternion.identity);
				Transform enemyIns = go.transform;
				if (enemyIns.gameObject != null) {
					enemyIns.parent = MainScene.Instance.enemyParentLvBoss_Cache;
					GameObject itemRandom = trans_Boss.gameObject.GetComponent<BossController> ().itemInEnemy [Random.Range (0, trans_Boss.gameObject.GetComponent<BossController> ().itemInEnemy.Count)];
					// The roll gives 1 to 3, so a child carries the boss's random item with a
					// one-in-three chance. The item is picked before the roll either way.
					int randomSetItem = Random.Range (1, 4);
					if (randomSetItem == 2) {
						enemyIns.gameObject.GetComponent<EnemyController> ().itemInEnemy = itemRandom;
					}

                    enemyIns.gameObject.GetComponent<EnemyController>().StartAddTimeEnemyDie();
                    // Each child flies the attack path for 15 s. On completion, a coroutine named
                    // by a decoded string is started on this component.
                    enemyIns.DOPath(pathAttack.Points, 15f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        StartCoroutine(EncryptManager.getInstance().decode("LAQaEBcKHCALDQwQJw0MCQE="));
                    });
                }
			}
		}


	}

	/// <summary>
	/// After 1 s, moves every child under the boss-child parent back under the general enemy parent
	/// and destroys those not flagged as died.
	/// </summary>
	IEnumerator DestroyEnemyChild()
	{
		yield return new WaitForSeconds (1);
		// ToList snapshots the children first, because reparenting removes them from the transform
		// being iterated.
		foreach (Transform enm in MainScene.Instance.enemyParentLvBoss_Cache.Cast<Transform>().ToList()) {
            if (enm != null) {
                enm.parent = MainScene.Instance.parentEnemy_Cache;
                if (!enm.gameObject.GetComponent<EnemyController>().enemyIsDied)
                {
                    Destroy(enm.gameObject);
                }
            }
		}
	}
}
