// The host's part: runs the frame loop, takes the player's commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	// long enough for the menus to slide into place
	const float Settle = 0.26f;
	public readonly GameObject game;
	// the objects of the last Screen(), by number
	public List<GameObject> shown = new List<GameObject>();

	public Host(string scene, Action<GameObject> setup = null)
	{
		game = Scenes.Build(scene);
		setup?.Invoke(game);
		Engine.Run(Settle);
	}

	// Carries out one command; false for quit.
	public bool Do(string line)
	{
		string[] w = line.Trim().Split(' ');
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "click": Engine.Click(Engine.gui[(int)Number(1)].rect.center); break;
			case "tap": Engine.Tap(shown[(int)Number(1)]); break;
			case "wait": Engine.Run(Number(1)); return true;
			case "key" when w[1] == "escape": Engine.Key(KeyCode.Escape); break;
			case "type": Engine.keyboard.text = line.Trim().Substring(4).Trim(); break;
			case "drag": Engine.Drag(Number(1), Number(2)); break;
			case "send": Engine.objects.Find(go => go.name == w[1]).SendMessage(w[2], w.Length > 3 ? (int)Number(3) : null); break;
			case "quit": return false;
			default: throw new ArgumentException("unknown command: " + line);
		}
		Engine.Run(Settle);
		return true;
	}

	// The numbered labels and buttons of the last GUI pass, then the numbered visible objects.
	public string Screen()
	{
		StringBuilder s = new StringBuilder("GUI:\n");
		for (int i = 0; i < Engine.gui.Count; i++)
		{
			GuiItem g = Engine.gui[i];
			s.Append($"  [{i}] {g.kind}{(string.IsNullOrEmpty(g.text) ? "" : " \"" + g.text.Replace("\n", " / ") + "\"")}{(g.image == null ? "" : " <" + g.image + ">")}\n");
		}
		s.Append("Objects:\n");
		shown = new List<GameObject>();
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy))
		{
			string text = Describe(go);
			if (text == null) continue;
			s.Append($"  #{shown.Count} {go.name}{text}\n");
			shown.Add(go);
		}
		return s.ToString();
	}

	// GameCrown's cells: the tile of the 7x7 atlas that the front face shows
	public static int Tile(GameObject go)
	{
		Vector2 uv = go.GetComponent<MeshFilter>().mesh.uv[10];
		return 1 + (int)Math.Round(uv.x * 7) + 6 * (5 - (int)Math.Round(uv.y * 7));
	}

	static string Describe(GameObject go)
	{
		StringBuilder s = new StringBuilder();
		Renderer r = go.GetComponent<Renderer>();
		if (r != null && r.enabled)
		{
			Material m = r.material;
			s.Append(" <" + m.mainTexture + ">");
			if (m.color.r + m.color.g + m.color.b + m.color.a < 4) s.Append(" colour=" + m.color);
			if (m.mainTextureOffset.x != 0 || m.mainTextureOffset.y != 0) s.Append(" offset=" + m.mainTextureOffset);
			Vector2[] uv = go.GetComponent<MeshFilter>()?.mesh.uv;
			if (uv != null && uv.Length > 10) s.Append($" uv={uv[10]} tile={Tile(go)}");
		}
		else if (go.transform.localRotation.w < 0.99999f) s.Append(" rotation=" + go.transform.localEulerAngles);
		foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
		{
			var fields = b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly)
				.Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(bool) || f.FieldType == typeof(string) || f.FieldType.IsEnum);
			if (fields.Any()) s.Append($" {b.GetType().Name}{{{string.Join(" ", fields.Select(f => f.Name + "=" + f.GetValue(b)))}}}");
		}
		return s.Length > 0 ? s.ToString() : null;
	}
}
