/*
 * Keeps the game's integer settings and progress in Unity PlayerPrefs through static set/get
 * pairs, and the class holds no state of its own. Each pair passes the same encoded literal to
 * EncryptManager.getInstance().decode on every call, so the plain key names exist only at run
 * time. A setter and its getter must keep identical literals, or they will not meet. Other scripts
 * such as HomeScene and LevelItemObj call these methods directly, and reading a key before
 * anything has been stored returns PlayerPrefs' default of 0.
 */
using UnityEngine;

public class CacheGame : MonoBehaviour {

	//===
	public static void SetCoin(int coin){
		// The key is decoded again on every call. Changing this literal without also changing the
		// one in GetCoin would split the value across two unrelated keys.
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PA4dBQkmCgwL"), coin);
	}
	
	public static int GetCoin(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PA4dBQkmCgwL"));
	}//end GetCoin

	
	public static void SetHighScore(int level, int score){
		// The level number is appended to the decoded prefix as text, so each level gets its own
		// key. For level 12, the key is the prefix followed by "12".
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("IAgODDYGChcA") + level, score);
	}//end SetHighScore
	
	public static int GetHighScore(int level){
		// The key is built the same way as in SetHighScore, so a level that never had a score
		// stored returns 0.
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("IAgODDYGChcA") + level);
	}//end GetHighScore
	
	public static void SetCurrentLevel(int curLevel){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("KxQbAQsRKQATDQ05CAQc"), curLevel);
	}//end SetCurrentLevel
	
	public static int GetCurrentLevel(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("KxQbAQsRKQATDQ05CAQc"));
	}//end GetCurrentLevel
	
	public static void SetMaxLevel(int max){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JQARKAATAAk="), max);
	}//end SetMaxLevel
	
	public static int GetMaxLevel(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JQARKAATAAk="));
	}//end GetMaxLevel
	
	//======
	public static void SetToSelectScene(int scene){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PA46AQkABhE2CwQHATojFwoI"), scene);
	}//end SetToSelectScene
	
	public static int GetToSelectScene(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PA46AQkABhE2CwQHATojFwoI"));
	}//end GetToSelectScene
	
	//======
	public static void SetUsedInapp(int inapp){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PRIMACwLBBUV"), inapp);
	}//end SetUsedInapp
	
	public static int GetUsedInapp(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PRIMACwLBBUV"));
	}//end GetUsedInapp
	
	//=====
	public static void SetNumberBulletShoot(int number){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("JhQEBgAXJxAJBAQdNw0KChE="), number);
	}//end SetNumberBulletShoot
	
	public static int GetNumberBulletShoot(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("JhQEBgAXJxAJBAQdNw0KChE="));
	}//end GetNumberBulletShoot
	
	//======
	public static void SetNumberLifePlayer(int number){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("Ow4kBQsCJhAEJgYcCwwmDQoM"), number);
	}//end SetNumberLifePlayer
	
	public static int GetNumberLifePlayer(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("Ow4kBQsCJhAEJgYcCwwmDQoM"));
	}//end GetNumberLifePlayer
	
	//=======
	public static void SetTypeBullet(int type){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("PBgZAScQCQkAHDIBCwoR"), type);
	}//end SetTypeBullet
	
	public static int GetTypeBullet(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("PBgZAScQCQkAHDIBCwoR"));
	}//end GetTypeBullet
	
	//======
	public static void SetShield(int type){
		PlayerPrefs.SetInt(EncryptManager.getInstance().decode("OwkAAQkBOjUJCRgMFg=="), type);
	}//end SetShield
	
	public static int GetShield(){
		return PlayerPrefs.GetInt(EncryptManager.getInstance().decode("OwkAAQkBOjUJCRgMFg=="));
	}//end GetShield
}
