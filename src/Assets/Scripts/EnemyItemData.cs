/*
 * Lists item names, each paired with an enemy count.
 */
using UnityEngine;

public class EnemyItemData {
	public EnemyItem[] listEnemyItem;

	public class EnemyItem{
		public string item_name;
		public int numEnemy;
	}
}
