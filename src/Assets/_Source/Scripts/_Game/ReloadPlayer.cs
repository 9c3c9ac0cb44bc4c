/*
 * Brings the player back after a death: StartRealoadPlayer starts a coroutine that waits one
 * second of scaled game time, shows sSpaceMove again, clones MainScene's player prefab at the
 * prefab's own local position and clears playerDied.
 */
using UnityEngine;
using System.Collections;

public class ReloadPlayer : MonoBehaviour {
	public bool playerDied;

	//=======
	public void StartRealoadPlayer(){
		StartCoroutine(ReloadPlayerAfterDie());
	}//end StartRealoadPlayer

	IEnumerator ReloadPlayerAfterDie(){
		yield return new WaitForSeconds(1f);

		MainScene.Instance.sSpaceMove.SetActive(true);
		Instantiate(MainScene.Instance.player1Prefab, MainScene.Instance.player1Prefab.transform.localPosition, Quaternion.identity);
		playerDied = false;
	}//end ReloadPlayerAfterDie
}//end class ReloadPlayer
