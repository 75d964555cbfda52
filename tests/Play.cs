// Runs the example's scenes as a player would, each test with PlayerPrefs in a folder of its own.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	protected readonly string folder = Directory.CreateTempSubdirectory("puzzle").FullName;
	protected Host host;

	protected Play()
	{
		Application.persistentDataPath = folder;
		Application.systemLanguage = SystemLanguage.English;
	}

	public void Dispose() => Directory.Delete(folder, true);

	// Data as a new process has it
	static readonly (FieldInfo field, object value)[] data = typeof(Data).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
		.Select(f => (f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null))).ToArray();

	// A start of the app: a new process.
	protected Host Start(string scene, Action<GameObject> setup = null)
	{
		foreach (var (field, value) in data) field.SetValue(null, value is Array a ? a.Clone() : value);
		host = new Host(scene, setup);
		Do("wait 0.5");
		return host;
	}

	protected void Do(string command)
	{
		host.Do(command);
		host.Screen();
	}

	protected void Tap(GameObject go)
	{
		Assert.Contains(go, host.shown);
		Do("tap " + host.shown.IndexOf(go));
	}

	protected string[] Texts => Engine.gui.Select(g => g.text).ToArray();

	// Clicks the first button of the last pass that shows the text (or image).
	protected void Click(string text)
	{
		int i = Engine.gui.FindIndex(g => g.kind == "button" && (g.text == text || g.image == text));
		Assert.True(i >= 0, "no button " + text + " in: " + string.Join(", ", Texts));
		Do("click " + i);
	}

	protected MenuGame Menu => host.game.GetComponent<MenuGame>();
	protected T[] Scripts<T>() where T : Component => Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	protected GameObject Named(string name) => Engine.objects.Find(go => go.name == name);

	protected GameObject Cell(int x, int y) => Engine.objects.Find(go => go.GetComponent<BrickCrown>() is BrickCrown b && b.x == x && b.y == y);

	// the crowns that GameCrown placed when it made the grid
	protected (int x, int y)[] Crowns()
	{
		int[,] field2 = (int[,])typeof(GameCrown).GetField("field2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.game.GetComponent<GameCrown>());
		return (from y in Enumerable.Range(0, 10) from x in Enumerable.Range(0, 10) where field2[y, x] == 2 select (x, y)).ToArray();
	}

	protected bool Solved(int game, int level) => Menu.winState != MenuGame.WinMode.start && Menu.winState != MenuGame.WinMode.error && Data.punkte[game, level, 5] > 0 && !Menu.los;

	protected void SolveCrown(float pause = 0)
	{
		var crowns = Crowns();
		foreach (var c in crowns.Skip(1)) Tap(Cell(c.x, c.y));
		Assert.False(Solved(3, 0));
		Do(FormattableString.Invariant($"wait {pause}"));
		Tap(Cell(crowns[0].x, crowns[0].y));
	}
}
