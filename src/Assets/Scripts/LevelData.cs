using UnityEngine;

public class LevelData{
	public Enemy[] enemies;
	public class Enemy{
		public string enemy_name;
		public float time;
		public string pathStart;
		public string number;
	}//end Enemy
}//end class LevelData
