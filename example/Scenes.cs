// The host's part: builds the free build's scene of a game in code, as Unity's scene file and the
// inspector would, with blank placeholder textures and sounds.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public const string ServerHost = "www.puzzlegames.example";

	/// <summary>
	/// Each name gives a fresh 1x1 texture carrying that name, which Host.Screen prints in angle
	/// brackets; the second overload numbers them, so ("eyes", 8) gives eyes0 to eyes7.
	/// </summary>
	static Texture2D[] Textures(params string[] names) => names.Select(n => new Texture2D(1, 1) { name = n }).ToArray();
	static Texture2D[] Textures(string name, int count) => Textures(Enumerable.Range(0, count).Select(i => name + i).ToArray());
	static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

	static GameObject Thing(string name, Transform parent = null, string texture = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// Only textured things get a Renderer, so Host.Describe shows texture and colour for these
		// and a rotation for the rest.
		if (texture != null) go.AddComponent<Renderer>().material.mainTexture = Textures(texture)[0];
		return go;
	}

	// A prefab is an asset, not a part of the scene.
	static GameObject Prefab(string name, string texture)
	{
		GameObject go = Thing(name, null, texture);
		// The GameObject constructor has already listed it in Engine.objects; removing it keeps it
		// out of Host.Screen, while each clone made from it is listed again by that same
		// constructor.
		Engine.objects.Remove(go);
		return go;
	}

	// "crown", "brain" or "cubes": returns the game's object, with MenuGame and the game script.
	public static GameObject Build(string scene)
	{
		Engine.Reset();
		var totals = new Dictionary<string, string[]>();
		// Maps each total's ID to its six level IDs as strings, e.g. "37" to "31" through "36" for
		// Crown's row.
		for (int g = 0; g < Data.gID.GetLength(0); g++) totals[Data.gID[g, 6].ToString()] = Enumerable.Range(0, 6).Select(l => Data.gID[g, l].ToString()).ToArray();
		// Registered here, after Engine.Reset; Program's offline mode clears Engine.servers again
		// in Host's setup, which runs after Build returns.
		Engine.servers[ServerHost] = new HighscoreServer.Server(Path.Combine(Application.persistentDataPath, "highscores.txt"), totals).Answer;

		GameObject cam = Thing("Main Camera");
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		// Crown and brain get an orthographic camera and cubes a perspective one, which changes
		// how Camera maps between viewport, world and screen.
		camera.orthographic = scene != "cubes";
		SoundManager sound = cam.AddComponent<SoundManager>();
		sound.asMusic = cam.AddComponent<AudioSource>();
		sound.asFx = cam.AddComponent<AudioSource>();
		// Six songs, one for each index that Data.songID holds (0 to 5); SoundManager indexes
		// these arrays directly, so a shorter list throws.
		sound.aClipMusic = Clips("song1", "song2", "song3", "song4", "song5", "song6");
		sound.aClipFx = Clips("fx-tap", "fx-ready", "fx-next", "fx-best");

		GameObject game = Thing("Game");
		MenuGame menu = game.AddComponent<MenuGame>();
		menu.game = game;
		// Every GUIStyle field gets a style, since GUI.Add reads style.normal.background for each
		// label and button.
		foreach (var field in typeof(MenuGame).GetFields().Where(f => f.FieldType == typeof(GUIStyle))) field.SetValue(menu, new GUIStyle());
		menu.txtGui = Textures("button1", "button1-pressed", "button2", "button2-pressed", "tab1", "tab2", "background", "dialog", "start", "ready",
			"mark", "question", "best", "loading0", "loading1", "loading2", "loading3");
		menu.txtMenu = Textures("level1", "level2", "level3", "level4", "level5", "level6", "locked", "selected");
		menu.imgLang = Textures("flag-de", "flag-en");
		menu.txtColor = new Texture2D[0];

		if (scene == "crown")
		{
			// The ID indexes Data's per-game arrays: 3 is Crown, 7 Brain and 8 Cubes.
			menu.gameID = 3;
			GameCrown crown = game.AddComponent<GameCrown>();
			crown.prefab = Prefab("cell", "crown-atlas");
			// Twenty-four UV slots, so Host.Tile can read uv[10] of every clone; MeshFilter.Copy
			// gives each clone its own array.
			crown.prefab.AddComponent<MeshFilter>().mesh = new Mesh { uv = new Vector2[24] };
			crown.bg = Thing("bg", null, "crown-background");
		}
		else if (scene == "brain")
		{
			menu.gameID = 7;
			GameBrain brain = game.AddComponent<GameBrain>();
			menu.gameScript = brain;
			brain.quad = Thing("quad", null, "brain-background");
			brain.bg = Thing("bg", null, "brain-table");
			brain.obj = Thing("obj", null, "objects");
			brain.blase = Thing("blase", null, "bubble");
			brain.cat = Thing("cat", null, "cat");
			brain.eyes = Thing("eyes", null, "eyes");
			brain.pfoten = Thing("pfoten", null, "paws");
			brain.texBlase = Textures("bubble-empty", "bubble-colour", "bubble-shape", "bubble-happy", "bubble-wrong");
			brain.texCat = Textures("cat", "cat-sad", "cat-happy");
			brain.texEyes = Textures("eyes", 8);
			// Children of the game object, so they drop out of Host.Screen whenever the game is
			// inactive.
			brain.input2 = Thing("input2", game.transform);
			brain.input3 = Thing("input3", game.transform);
			foreach (GameObject input in new[] { brain.input2, brain.input3 })
			{
				// input2 gets answer0 and answer1, input3 answer0 to answer2; each BrickBrain's
				// type is its index.
				for (int i = 0; i < (input == brain.input2 ? 2 : 3); i++) Thing("answer" + i, input.transform, "answer" + i).AddComponent<BrickBrain>().type = i;
			}
		}
		else
		{
			menu.gameID = 8;
			CreateGrid6 cubes = game.AddComponent<CreateGrid6>();
			menu.gameScript = cubes;
			cubes.cam = camera;
			cam.transform.position = new Vector3(0, 0.8f, -5.6f);
			cubes.quad = Thing("quad", null, "cubes-background");
			GameObject turntable = Thing("turntable");
			turntable.AddComponent<RotateObj>().cam = camera;
			// Turntable, pivot and panel are nested, so turning either parent moves the panel and
			// whatever hangs under it in world space.
			GameObject pivot = Thing("pivot", turntable.transform);
			pivot.AddComponent<Rotate2>();
			cubes.panel = Thing("panel", pivot.transform);
			cubes.prefab = Prefab("cube", "cube");
			cubes.p = Enumerable.Range(1, 6).Select(i => Thing("p" + i, null, "level" + i + "-sign")).ToArray();
		}
		return game;
	}
}
