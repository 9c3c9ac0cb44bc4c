// The game's three scenes as the host builds them, in place of Unity's scene files: only the objects the
// scripts look up, with plain names of our own.
using System.IO;
using UnityEngine;

/// <summary>
/// Maps each scene name to its builder in EngineHost.scenes, so rerunning it overwrites the same
/// three keys, then walks up from the host's folder looking for the assets.
/// </summary>
public static class Scenes {
	public static void Register() {
		EngineHost.scenes["Home"] = BuildHome;
		EngineHost.scenes["Levels"] = BuildLevels;
		EngineHost.scenes["Game"] = BuildGame;
		//the checkout's src/Assets, above wherever the host runs from
		DirectoryInfo folder = new DirectoryInfo(System.AppContext.BaseDirectory);
		while (folder != null && !Directory.Exists(Path.Combine(folder.FullName, "src", "Assets"))) folder = folder.Parent;
		// If no ancestor holds src/Assets, folder ends up null and dataPath falls back to
		// src/Assets under the working directory, where Resources.Load then looks for its text
		// files.
		Application.dataPath = Path.Combine(folder?.FullName ?? ".", "src", "Assets");
	}

	public static void BuildHome() {
		HomeScene home = Add<HomeScene>("HomeScene", null);
		// Add always makes an active object, so the settings popup is hidden on the next line,
		// while the exit popup is simply made inactive.
		home.popupSetup = Add<PopupSetting>("PopupSetting", home.transform).gameObject;
		home.popupSetup.SetActive(false);
		home.popupExit = Make("PopupExit", home.transform, false);
		home.btn_sound = Make("BtnSound", home.transform, true);
		// Both sound buttons get an icon child with the same name, Icon, so only the parent tells
		// them apart.
		Add<UISprite>("Icon", home.btn_sound.transform);
		home.btn_music = Make("BtnMusic", home.transform, true);
		Add<UISprite>("Icon", home.btn_music.transform);
		Add<HomeButton>("HomeButton", null);
	}

	//the level list sets each item's level when it is built
	public static void BuildLevels() {
		UISprite list = Add<UISprite>("LevelList", null);
		list.spriteName = "level_list";
		// Builds Level1 to Level20 under the list, each with a collider, a Background sprite and a
		// Number label; SetLevel comes last so it runs with lNumLevel already assigned.
		for (int i = 1; i <= 20; i++) {
			LevelItemObj item = Add<LevelItemObj>("Level" + i, list.transform);
			item.gameObject.AddComponent<BoxCollider>();
			Add<UISprite>("Background", item.transform);
			item.lNumLevel = Add<UILabel>("Number", item.transform);
			item.SetLevel(i);
		}
	}

	public static void BuildGame() {
		MainScene main = Add<MainScene>("MainScene", null);
		// The two side markers sit at x = -2.6 and x = 2.6.
		main.posLeft = Make("PosLeft", null, true).transform;
		main.posLeft.localPosition = new Vector3(-2.6f, 0, 0);
		main.posRight = Make("PosRight", null, true).transform;
		main.posRight.localPosition = new Vector3(2.6f, 0, 0);
		main.bulletParent = Make("Bullets", null, true);
		main.enemyParent = Make("Enemies", null, true);
		main.enemyParentLvBoss = Make("BossEnemies", null, true);
		main.getLevelManager = Add<GetLevelManager>("LevelManager", null);
		main.getLevelBoss = Add<GetLevelBoss>("LevelBoss", null);
		main.popupGameWin = Make("PopupGameWin", null, false);
		PopupGameLose lose = Add<PopupGameLose>("PopupGameLose", null);
		lose.lScore = Add<UILabel>("Score", lose.transform);
		lose.lHighScore = Add<UILabel>("HighScore", lose.transform);
		main.popupGameLose = lose.gameObject;
		// Like the settings popup, the lose popup is built active through Add and then hidden.
		main.popupGameLose.SetActive(false);
		main.popupPause = Make("PopupPause", null, false);
		main.reloadPlayer = Add<ReloadPlayer>("ReloadPlayer", null);

		Transform hud = Make("HUD", null, true).transform;
		// Left disabled until something enables it; from keeps its default of one, so once enabled
		// it grows the bar from 1 to 1.2 over 0.3 s (about 15 of the host's 0.02 s frames), then
		// calls OnFinishHPbar.
		TweenScale hpBar = Add<TweenScale>("HpBar", hud);
		hpBar.to = new Vector3(1.2f, 1.2f, 1);
		hpBar.duration = 0.3f;
		hpBar.enabled = false;
		hpBar.onFinished = main.OnFinishHPbar;
		main.hpPlayer = Add<UISprite>("HpFill", hpBar.transform).gameObject;
		main.lHpPlayer = Add<UILabel>("HpLabel", hud);
		main.lnumLifePlayer = Add<UILabel>("LifeLabel", hud);
		// The life label pulses the same way, up to 1.5 times its size, then calls
		// OnFinishLNumLife.
		TweenScale lifePulse = main.lnumLifePlayer.gameObject.AddComponent<TweenScale>();
		lifePulse.to = new Vector3(1.5f, 1.5f, 1);
		lifePulse.duration = 0.3f;
		lifePulse.enabled = false;
		lifePulse.onFinished = main.OnFinishLNumLife;
		main.lnumLevel = Add<UILabel>("LevelLabel", hud);
		main.lnumScore = Add<UILabel>("ScoreLabel", hud);
		main.sSpaceMove = Make("SpaceMove", null, true);

		//the ship's prefab, and one ship made from it
		PlayerController ship = Add<PlayerController>("Player1", null);
		ship.transform.localPosition = new Vector3(0, -3.5f, 0);
		ship.hp = 100;
		// Five bullet points: one centred 0.6 up, then pairs at x = ±0.2 and ±0.4, each pair 0.1
		// lower than the one before.
		ship.posAddBullet1 = BulletPoint(ship, 0, 0.6f);
		ship.posAddBullet21 = BulletPoint(ship, -0.2f, 0.5f);
		ship.posAddBullet22 = BulletPoint(ship, 0.2f, 0.5f);
		ship.posAddBullet31 = BulletPoint(ship, -0.4f, 0.4f);
		ship.posAddBullet33 = BulletPoint(ship, 0.4f, 0.4f);
		ship.shieldStart = Make("Shield", ship.transform, true);
		// The ship built here becomes the prefab player1Prefab, and the live ship is a clone
		// placed at the prefab's local position (0, -3.5, 0), as ReloadPlayer does again after a
		// death.
		EngineHost.MakePrefab(ship.gameObject);
		main.player1Prefab = ship.gameObject;
		Object.Instantiate(main.player1Prefab, main.player1Prefab.transform.localPosition, Quaternion.identity);

		Add<BGMove>("Background", null).transform.localPosition = new Vector3(0, 28.8f, 0);
		Add<MainButton>("MainButton", null);
	}

	/// <summary>
	/// Each point is an active child named BulletPoint, placed by its offset from the ship's
	/// origin.
	/// </summary>
	static Transform BulletPoint(PlayerController ship, float x, float y) {
		Transform point = Make("BulletPoint", ship.transform, true).transform;
		point.localPosition = new Vector3(x, y, 0);
		return point;
	}

	/// <summary>
	/// A null parent makes a root object; active false also leaves its children inactive, since
	/// activeInHierarchy checks every parent.
	/// </summary>
	static GameObject Make(string name, Transform parent, bool active) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// The object is always active and holds one component of type T besides its Transform; the
	/// component is returned, and its object is reached through gameObject.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component {
		return Make(name, parent, true).AddComponent<T>();
	}
}
