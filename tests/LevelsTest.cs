/*
 * Sets the highest reached level to 3 before the Levels scene opens, so the scene is built from
 * that value, then checks the twenty items' numbers, colliders and number labels.
 */
using UnityEngine;
using Xunit;

public class LevelsTest : SceneTest {
	//levels above the highest reached are locked
	[Fact]
	public void EachItemShowsItsNumberAndThoseAboveTheHighestLevelAreLocked() {
		CacheGame.SetMaxLevel(3);
		Program.Open("Levels");

		for (int i = 1; i <= 20; i++) {
			LevelItemObj item = GameObject.Find("Level" + i).GetComponent<LevelItemObj>();
			Assert.Equal(i, item.numLevel);
			Assert.EndsWith(i.ToString(), item.lNumLevel.text);
			Assert.Equal(i <= 3, item.GetComponent<BoxCollider>().enabled);
			Assert.Equal(i <= 3, item.lNumLevel.gameObject.activeSelf);
		}
	}
}
