using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	[Fact]
	public void CrownSolvesWhenTheCountsMatchAndNoCrownsTouch()
	{
		Start("crown");
		Click("level1");
		Click("Start");
		Do("wait 2");
		Assert.Equal("00:02", Texts[3].Substring(0, 5));
		Click("Cancel");
		Assert.False(Menu.los || host.game.GetComponent<GameCrown>().action);
		Click("Start");
		GameObject tree = Engine.objects.Find(go => go.GetComponent<BrickCrown>()?.type == 1);
		Tap(tree);
		Assert.Equal(31, Host.Tile(tree));

		// one crown too many, then taken away again
		var crowns = Crowns();
		var free = Scripts<BrickCrown>().First(b => b.type == 0 && !crowns.Contains((b.x, b.y)));
		Tap(free.gameObject);
		Assert.Equal(32, Host.Tile(free.gameObject));
		foreach (var c in crowns) Tap(Cell(c.x, c.y));
		Assert.False(Solved(3, 0));
		Tap(free.gameObject);
		Assert.Equal(14, Host.Tile(free.gameObject));
		Assert.True(Solved(3, 0));
		Assert.Equal(1, Data.punkte[3, 1, 0]);
		Assert.Contains("sound: fx fx-best", Engine.lines);
		Click("Menu");
		Assert.Equal(MenuGame.MenuState.menu, Menu.menuState);
	}

	[Fact]
	public void ASolveKeepsTheBestTimesUnlocksTheNextLevelAndSaysHowItWent()
	{
		Start("crown");
		Click("level1");
		Click("Start");
		SolveCrown(1);
		int first = Data.punkte[3, 0, 5];
		Assert.Equal(MenuGame.WinMode.best, Menu.winState);
		Assert.Equal(new[] { 1, first, first }, new[] { Data.punkte[3, 1, 0], Data.punkte[3, 0, 1], Data.punkte[3, 0, 4] });
		Assert.Contains(first + "|1|5999900|" + first + "#", PlayerPrefs.GetString("ScoreData3"));
		Assert.Contains("sound: fx fx-best", Engine.lines);
		Assert.Contains("vibrate", Engine.lines);

		// slower: only the ready dialog
		Engine.lines.Clear();
		Click("Close");
		Click("Start");
		SolveCrown(3);
		Assert.Equal(MenuGame.WinMode.ready, Menu.winState);
		Assert.Equal(first, Data.punkte[3, 0, 1]);
		Assert.Contains("sound: fx fx-ready", Engine.lines);
		Assert.DoesNotContain("vibrate", Engine.lines);
		Click("Again");
		Assert.Equal(MenuGame.WinMode.start, Menu.winState);

		// a new round: the best of the round, but not the best time
		Click("Menu");
		Click("Options");
		Click("Reset");
		Click("Yes");
		Assert.Equal(0, Data.punkte[3, 1, 0]);
		Click("level1");
		Click("Start");
		SolveCrown(3);
		Assert.Equal(MenuGame.WinMode.next, Menu.winState);
		Assert.True(Data.punkte[3, 0, 1] > first);
		Assert.Equal(first, Data.punkte[3, 0, 4]);
		Assert.Contains("sound: fx fx-next", Engine.lines);
	}

	[Fact]
	public void Rotate2TurnsInQuarterStepsAndRotateObjWhileTheMouseDrags()
	{
		Start("cubes");
		Click("level1");
		Vector3 Angles(string name) { Vector3 e = Named(name).transform.localEulerAngles; return new Vector3((float)System.Math.Round(e.x), (float)System.Math.Round(e.y), (float)System.Math.Round(e.z)); }
		Do("send pivot Rot 0");
		Do("wait 5");
		Assert.Equal(new Vector3(0, 90, 0), Angles("pivot"));
		Do("send pivot Rot 1");
		Do("wait 5");
		Assert.Equal(new Vector3(0, 90, 90), Angles("pivot"));
		Do("drag 18 0");
		Assert.Equal(new Vector3(0, 270, 0), Angles("turntable"));
		Do("wait 1");
		Do("drag 0 -18");
		Assert.Equal(new Vector3(0, 270, 90), Angles("turntable"));
	}

	[Fact]
	public void CrownDoesNotSolveWithTouchingCrowns()
	{
		Start("crown");
		Click("level1");
		for (int round = 0; round < 20; round++)
		{
			Click("Start");
			var crowns = Crowns();
			bool Free((int x, int y) c) => Cell(c.x, c.y).GetComponent<BrickCrown>().type == 0 && !crowns.Contains(c);
			// two crowns swap their columns: the counts stay, and here two crowns touch
			var swap = (from a in crowns from b in crowns
						let a2 = (x: b.x, y: a.y) let b2 = (x: a.x, y: b.y)
						where a.x < b.x && a.y != b.y && Free(a2) && Free(b2)
						let moved = crowns.Except(new[] { a, b }).Append(a2).Append(b2).ToArray()
						where moved.Any(p => moved.Any(q => p != q && System.Math.Abs(p.x - q.x) <= 1 && System.Math.Abs(p.y - q.y) <= 1))
						select moved).FirstOrDefault();
			if (swap == null)
			{
				Click("Cancel");
				continue;
			}
			foreach (var c in swap) Tap(Cell(c.x, c.y));
			Assert.True(Menu.los);
			Assert.Equal(0, Data.punkte[3, 1, 0]);
			return;
		}
		Assert.Fail("no grid with a swap that touches");
	}

	static (int shape, int colour) Shown(float offset)
	{
		int shape = (int)(offset * 3 + 0.001f);
		return (shape, (int)System.Math.Round((offset - shape / 3f) * 9));
	}

	void Answer(bool right)
	{
		var (shape, colour) = Shown(Named("obj").GetComponent<Renderer>().material.mainTextureOffset.x);
		int answer = Named("blase").GetComponent<Renderer>().material.mainTexture.name == "bubble-colour" ? colour : shape;
		Tap(Scripts<BrickBrain>().First(b => (b.type == answer) == right).gameObject);
	}

	[Fact]
	public void BrainFailsOnAWrongAnswerAndSolvesWithTenRightOnes_EveryLevel_ThenANewRound()
	{
		Start("brain");
		for (int level = 0; level < 6; level++)
		{
			Click("level" + (level + 1));
			Assert.Equal(level < 3 ? 2 : 3, Scripts<BrickBrain>().Length);
			Click("Start");
			Do("wait 1");
			Answer(false);
			Assert.Equal(MenuGame.WinMode.error, Menu.winState);
			Assert.Equal("cat-sad", Named("cat").GetComponent<Renderer>().material.mainTexture.name);
			Assert.Equal(Color.red, Named("bg").GetComponent<Renderer>().material.color);

			// a new run starts from zero; the level's time adds up each object's time
			Click("Start");
			Assert.Equal("00:00.0", Texts[3]);
			for (int i = 0; i < 10; i++)
			{
				Do("wait 2");
				if (level % 3 == 2) Assert.Contains(host.game.GetComponent<GameBrain>().anzeige, new[] { "Farbe", "Form" });
				Answer(true);
			}
			Assert.True(Solved(7, level));
			Assert.True(Data.punkte[7, level, 5] > 10000);
			Assert.Equal("cat-happy", Named("cat").GetComponent<Renderer>().material.mainTexture.name);
			Click("Menu");
		}
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, Enumerable.Range(0, 6).Select(l => Data.punkte[7, l, 0]));
		Click("New round 2");
		Assert.Contains("Round 2", Texts);
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Enumerable.Range(0, 6).Select(l => Data.punkte[7, l, 0]));
	}

	static int[] At(int z, int y, int x, System.Array feld) => feld.Rank == 2 ? new[] { y, x } : new[] { z, y, x };

	// Reads the fixed cubes, finds the level's solution that they belong to, and taps each open cube to its colour.
	void SolveCubes(int level)
	{
		CreateGrid6 grid = host.game.GetComponent<CreateGrid6>();
		var feld = (System.Array)typeof(CreateGrid6).GetField("feld" + level).GetValue(grid);
		var solutions = (System.Array)typeof(CreateGrid6).GetField("level" + level).GetValue(grid);
		int Solution(int l, ClickCube6 c) => (int)solutions.GetValue(new[] { l }.Concat(At(c.z, c.y, c.x, feld)).ToArray());
		ClickCube6[] cubes = Scripts<ClickCube6>();
		Click41[] extra = Scripts<Click41>();
		int l = Enumerable.Range(0, 4).First(s => cubes.All(c => !c.fix || (int)feld.GetValue(At(c.z, c.y, c.x, feld)) == Solution(s, c))
			&& extra.All(c => !c.fix || grid.feld42[c.z, c.y, c.x] == grid.level42[s, c.z, c.y, c.x]));

		ClickCube6 fixedCube = cubes.First(c => c.fix);
		Color fixedColour = fixedCube.GetComponent<Renderer>().material.color;
		Assert.Equal(0.5f, new[] { fixedColour.r, fixedColour.g, fixedColour.b }.Max());
		Tap(fixedCube.gameObject);
		Assert.Equal(fixedColour, fixedCube.GetComponent<Renderer>().material.color);

		foreach (ClickCube6 c in cubes.Where(c => !c.fix))
		{
			for (int i = 0; i < Solution(l, c) / 11; i++) Tap(c.gameObject);
		}
		// level 4: the extra cubes close the lines; the last tap solves it
		extra = extra.Where(c => !c.fix).ToArray();
		foreach (Click41 c in extra)
		{
			for (int i = grid.level42[l, c.z, c.y, c.x] / 11; i > 0; i--)
			{
				if (c == extra.Last() && i == 1) Assert.False(Solved(8, 3));
				Tap(c.gameObject);
			}
		}
	}

	[Fact]
	public void CubesSolveOnEachLevelWithTheirFixedCubes()
	{
		Start("cubes");
		for (int level = 1; level <= 6; level++)
		{
			Click("level" + level);
			Click("Start");
			Assert.Equal(new[] { 4, 8, 8, 16, 16, 64 }[level - 1], Scripts<ClickCube6>().Length);
			Assert.Equal(level == 4 ? 8 : 0, Scripts<Click41>().Length);
			if (level == 6)
			{
				// the solution with two cubes of an edge swapped: each face's rows and diagonals still add up, two columns don't
				CreateGrid6 grid = host.game.GetComponent<CreateGrid6>();
				int[,,] feld = grid.feld6;
				grid.feld6 = new int[4, 4, 4];
				foreach (int i in Enumerable.Range(0, 64)) grid.feld6[i / 16, i / 4 % 4, i % 4] = grid.level6[0, i / 16, i / 4 % 4, i % 4];
				(grid.feld6[0, 0, 1], grid.feld6[0, 0, 2]) = (grid.feld6[0, 0, 2], grid.feld6[0, 0, 1]);
				grid.Evaluation();
				Assert.False(Solved(8, 5));
				grid.feld6 = feld;
			}
			SolveCubes(level);
			Assert.True(Solved(8, level - 1), "level " + level);
			Click("Menu");
		}
	}
}
