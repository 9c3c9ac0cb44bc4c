// The host: it plays Unity's part for the game's scripts. It opens the scene named on the command line,
// runs one frame, then reads commands from standard input, one a line, until it ends.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	const float frame = 0.02f;

	public static void Main(string[] args) {
		Open(args.Length > 0 ? args[0] : "Home");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Open(string scene) {
		Scenes.Register();
		Application.LoadLevel(scene);
		EngineHost.Step(frame);
	}

	public static void Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait") {
			float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
			for (float time = frame / 2; time < seconds; time += frame) EngineHost.Step(frame);
		} else if (words.Length == 2 && words[0] == "key") {
			EngineHost.heldKeys.Add(Enum.Parse<KeyCode>(words[1]));
			EngineHost.Step(frame);
			EngineHost.heldKeys.Clear();
		} else if (words.Length == 3 && words[0] == "click") {
			GameObject target = GameObject.Find(words[1]);
			if (target == null) Console.WriteLine("No active object named " + words[1]);
			else target.SendMessage(words[2]);
			EngineHost.Step(frame);
		} else if (words.Length == 2 && words[0] == "load") {
			Application.LoadLevel(words[1]);
			EngineHost.Step(frame);
		} else if (words.Length == 1 && words[0] == "show") {
			Console.WriteLine("time " + Time.time.ToString("0.00") + ", timeScale " + Time.timeScale);
			foreach (GameObject gameObject in EngineHost.sceneObjects)
				if (gameObject.transform.parent == null) Show(gameObject.transform, "");
		} else if (words.Length > 0) {
			Console.WriteLine("Commands: wait SECONDS, key Escape, click OBJECT METHOD, load SCENE, show");
		}
	}

	//each active object under its parent, with its label text, sprite name and fill where it has them
	static void Show(Transform transform, string indent) {
		if (!transform.gameObject.activeSelf) return;
		string line = indent + transform.name + " at " + transform.localPosition;
		UILabel label = transform.GetComponent<UILabel>();
		if (label != null) line += ", label \"" + label.text + "\"";
		UISprite sprite = transform.GetComponent<UISprite>();
		if (sprite != null) line += ", sprite \"" + sprite.spriteName + "\" fill " + sprite.fillAmount;
		Console.WriteLine(line);
		foreach (Transform child in transform) Show(child, indent + "  ");
	}
}
