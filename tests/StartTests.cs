using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void CrownStartsWithTheLevelMenuAndBuildsTheFirstGrid()
	{
		Start("crown");
		Assert.Equal(6, Texts.Count(t => t == "99:59.9\n99:59.9"));
		Assert.Single(Engine.gui, g => g.kind == "button" && g.image == "level1");
		Assert.Contains("Round 1", Texts);

		Click("level1");
		BrickCrown[] cells = Scripts<BrickCrown>();
		Assert.Equal(25, cells.Length);
		Assert.Equal(Enumerable.Range(0, 5), cells.Select(c => c.x).Distinct().OrderBy(x => x));
		// five row and five column counts: tiles 1..12, 13 for none; each side adds up to the six crowns
		int[] counts = Engine.objects.Where(go => go.name == "cell(Clone)" && go.GetComponent<BrickCrown>() == null)
			.Select(go => Host.Tile(go)).Select(t => t == 13 ? 0 : t).ToArray();
		Assert.Equal(10, counts.Length);
		Assert.Equal(12, counts.Sum());
	}
}
