// The example host, the game's start: it builds the scene that Unity would load, then reads commands
// from standard input (tap NAME, swipe left|right [PIXELS], wait SECONDS), feeds their touches, runs the
// frames (30 a second) and after each command prints the screen, the score and level and each active
// GUI element. Textures and clips are blank placeholders named after their fields.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	const float frame = 1f / 30;
	// Each menu with the buttons and texts that are its children.
	static readonly string[][] menus = {
		new[] { "mainMenu", "play", "settings", "moreApps", "leaderboard" },
		new[] { "selectMenu", "scrollBox", "fighterPlane", "bomberPlane", "unlock1", "unlock2", "SPlay", "SBack", "restoreButton", "descriptionText" },
		new[] { "settingsMenu", "sound", "soundFX", "setBack" },
		new[] { "gameMenu", "pause", "fire", "missile", "missileCountText" },
		new[] { "pauseMenu", "Resume", "Quit", "changePlane" },
		new[] { "overMenu", "main_menu", "play_again", "getMoreLives" },
		new[] { "congratsMenu", "levelCounter", "continueButton" },
		new[] { "purchaseMenu", "priceText", "planeText", "buyText", "yes", "no" },
		new[] { "restorationMenu", "counter" },
		new[] { "planeAlert", "textPrice", "textPlane", "textAlert", "useButton", "unlock2Button" },
	};

	// Replaces the scene with a new one and runs its first frame.
	public static void Build()
	{
		foreach (GameObject old in GameObject.all.ToArray()) UnityEngine.Object.Destroy(old);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Skybox>();
		AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
		audio.musicClips = Enum.GetNames(typeof(Sound)).Select(n => new AudioClip { name = n }).ToArray();
		audio.effectClips = Enum.GetNames(typeof(SoundEffect)).Select(n => new AudioClip { name = n }).ToArray();

		// GUIManager wakes once every field is wired, as after a scene load.
		GameObject managers = new GameObject("GUIManager");
		managers.SetActive(false);
		GUIManager gui = managers.AddComponent<GUIManager>();
		int slot = 0;
		foreach (string[] menu in menus)
		{
			GameObject root = new GameObject(menu[0]);
			root.SetActive(menu[0] == "mainMenu");
			Field(menu[0]).SetValue(gui, root);
			foreach (string name in menu.Skip(1))
			{
				GameObject child = new GameObject(name);
				child.transform.SetParent(root.transform);
				Type type = Field(name).FieldType;
				Component part = type == typeof(Transform) ? child.transform : child.AddComponent(type);
				Field(name).SetValue(gui, part);
				if (part is GUITexture button)
				{
					button.texture = Image(name);
					button.pixelInset = new Rect(slot % 8 * 120, slot / 8 * 80, 100, 60);
					slot++;
				}
			}
		}
		foreach (FieldInfo f in typeof(GUIManager).GetFields())
		{
			if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(gui, Image(f.Name));
			if (f.FieldType == typeof(Texture[])) f.SetValue(gui, Images(f.Name, f.Name == "timerImages" ? 3 : 99));
		}
		gui.mainCamera = camera.GetComponent<Camera>();
		gui.guiLayer = 1 << 5;
		gui.gameLayer = 1;
		gui.fadeColor = new Color(0, 0, 0, 1);
		gui.fadeMenu = Add<FadeTexture>("fadeMenu");
		gui.fadeMenu.enabled = false;
		gui.charAnim = Add<CharacterAnimator>("charAnim");
		gui.charAnim.frames = Images("charAnim", 4);
		managers.SetActive(true);
		MonoBehaviour.RunFrame(frame);
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length >= 2 ? words[0] : "")
		{
		case "tap":
			GUITexture button = (GUITexture)Field(words[1]).GetValue(GUIManager.instance);
			Vector2 at = new Vector2(button.pixelInset.x + 50, button.pixelInset.y + 30);
			Feed(TouchPhase.Began, at, 0);
			Feed(TouchPhase.Ended, at, 0);
			break;
		case "swipe":
			// A finger's swipe across the screen below the buttons: 150 pixels, or the given length, in five moves.
			float step = (words[1] == "left" ? -1 : 1) * (words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 150) / 5;
			Vector2 finger = new Vector2(480, 500);
			Feed(TouchPhase.Began, finger, 0);
			for (int k = 0; k < 5; k++)
			{
				finger.x += step;
				Feed(TouchPhase.Moved, finger, step);
			}
			Feed(TouchPhase.Ended, finger, 0);
			break;
		case "wait":
			for (int k = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / frame); k > 0; k--) MonoBehaviour.RunFrame(frame);
			break;
		default:
			Console.WriteLine("commands: tap NAME, swipe left|right [PIXELS], wait SECONDS");
			return;
		}
		Show();
	}

	static void Show()
	{
		Console.WriteLine("screen: " + GUIManager.instance.currentUI + "  score: " + GameManager.instance.score + "  level: " + EnemyManager.instance.level);
		foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
			foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.enabled))
			{
				if (b is GUITexture image) Console.WriteLine("  " + g.name + ": " + image.texture?.name);
				if (b is GUIText text) Console.WriteLine("  " + g.name + ": \"" + text.text + "\"");
			}
	}

	static void Feed(TouchPhase phase, Vector2 position, float moved)
	{
		Input.touches = new[] { new Touch { phase = phase, position = position, deltaPosition = new Vector2(moved, 0) } };
		MonoBehaviour.RunFrame(frame);
		Input.touches = new Touch[0];
	}

	static FieldInfo Field(string name) { return typeof(GUIManager).GetField(name); }

	static Texture2D Image(string name) { return new Texture2D(1, 1) { name = name }; }

	static Texture[] Images(string name, int count) { return Enumerable.Range(0, count).Select(i => Image(name + i)).ToArray(); }

	static T Add<T>(string name) where T : Component
	{
		GameObject obj = new GameObject(name);
		obj.AddComponent<GUITexture>().texture = Image(name);
		return obj.AddComponent<T>();
	}

	static void Main()
	{
		Build();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "") Run(line);
	}
}
