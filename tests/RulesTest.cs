/*
 * Opens the Game scene and calls ship, boss, enemy and item methods directly, checking the HP
 * bars, a score given once per kill, and which item turns on the shield.
 */
using UnityEngine;
using Xunit;

public class RulesTest : SceneTest {
	[Fact]
	public void PlayerHpBarFillsByTheHpLeftAndPulsesOnce() {
		Program.Open("Game");
		MainScene main = MainScene.Instance;
		PlayerController ship = Object.FindObjectOfType<PlayerController>();
		TweenScale pulse = main.hpPlayer.transform.parent.GetComponent<TweenScale>();

		// A hit of 25 leaves the bar at 0.75 and the label starting with 75.
		ship.UpdateHpPlayer(25);

		Assert.Equal(0.75f, main.hpPlayer.GetComponent<UISprite>().fillAmount);
		Assert.StartsWith("75", main.lHpPlayer.text);
		Assert.True(pulse.enabled);
		// wait 0.5 runs 25 frames; by then the scale tween has reached its end, disabled itself
		// and left the scale at 1.
		Program.Run("wait 0.5");
		Assert.False(pulse.enabled);
		Assert.Equal(1, pulse.transform.localScale.x);
	}

	[Fact]
	public void BossHpBarIsClippedByTheHpLeftWithinItsWidth() {
		Program.Open("Game");
		GameObject bar = new GameObject("BossHpBar");
		tk2dClippedSprite fill = new GameObject("BossHpFill").AddComponent<tk2dClippedSprite>();
		fill.transform.parent = bar.transform;
		bar.SetActive(false);
		GameObject bossObject = new GameObject("Boss");
		bossObject.SetActive(false);
		BossController boss = bossObject.AddComponent<BossController>();
		boss.tk2dClippedHpBoss = fill;
		boss.hp = 100;
		boss.numScore = 10;
		bossObject.SetActive(true);
		Program.Run("wait 0.02");

		boss.updateHP(25);
		// From 100 HP a hit of 25 leaves 75, and the clip's x of -0.25 stands for the quarter
		// lost.
		Assert.Equal(-0.25f, fill.ClipRect.x, 3);
		Assert.True(bar.activeSelf);

		// A hit of -50 raises the HP above its start, and the clip stops at 0 instead of passing
		// the bar's full width.
		boss.updateHP(-50);
		Assert.Equal(0, fill.ClipRect.x);

		//a second hit in the frame the boss dies scores nothing more; the death effect's pool is hidden, so the death stops at its look-up
		Assert.ThrowsAny<System.Exception>(() => boss.updateHP(150));
		boss.updateHP(25);
		Assert.Equal(10, MainScene.Instance.numScore);
	}

	[Fact]
	public void AnEnemyHitAgainInTheFrameItDiesScoresOnce() {
		Program.Open("Game");
		EnemyController enemy = new GameObject("Enemy").AddComponent<EnemyController>();
		enemy.hp = 1;
		enemy.numScore = 10;

		//the death effect's pool is hidden, so the death stops at its look-up
		Assert.ThrowsAny<System.Exception>(() => enemy.updateHP(1));
		enemy.updateHP(1);
		Assert.Equal(10, MainScene.Instance.numScore);
	}

	[Fact]
	public void OnlyTheShieldItemGivesTheShipItsShield() {
		Program.Open("Game");
		PlayerController ship = Object.FindObjectOfType<PlayerController>();
		// The shield is turned off first, so the checks below see only what each item does.
		ship.shieldStart.SetActive(false);
		ItemInEnemyManager item = new GameObject("Item").AddComponent<ItemInEnemyManager>();

		item.typeItem = TypeItem.twoBullet;
		item.SetItemToPlayer();
		ship.ChangeShield();
		Assert.Equal(2, CacheGame.GetNumberBulletShoot());
		Assert.False(item.gameObject.activeSelf);
		Assert.False(ship.shieldStart.activeSelf);

		item.typeItem = TypeItem.shield;
		item.SetItemToPlayer();
		ship.ChangeShield();
		Assert.Equal(1, CacheGame.GetShield());
		Assert.True(ship.shieldStart.activeSelf);
	}
}
