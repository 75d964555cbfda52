using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HighscoreTests : Play
{
	string Table => File.ReadAllText(Path.Combine(folder, "highscores.txt"));

	void NewDevice() => File.Delete(Path.Combine(folder, "PlayerPrefs.txt"));

	[Fact]
	public void AFirstStartRegistersThePlayerASecondKeepsHimANewDeviceIsANewPlayer()
	{
		Start("crown");
		Assert.Equal("1001", Data.userID);
		Assert.Equal(SystemInfo.deviceUniqueIdentifier + "|1001", PlayerPrefs.GetString("userData"));
		Assert.Equal("1001", Data.friendsList[0]);
		Assert.StartsWith("1001|", PlayerPrefs.GetString("FriendsData"));

		Start("crown");
		Assert.Equal("1001", Data.userID);
		Assert.Single(File.ReadAllLines(Path.Combine(folder, "highscores.txt")));

		NewDevice();
		Start("crown");
		Assert.Equal("1002", Data.userID);
	}

	[Fact]
	public void ASolveSendsItsTimeAndClearsTheNotSentFlagWhenTheServerAnswers()
	{
		Start("crown");
		Click("level1");
		Click("Start");
		SolveCrown();
		Assert.Equal(1, Data.punkte[3, 0, 2]);
		Do("wait 0.5");
		Assert.Equal(0, Data.punkte[3, 0, 2]);
		Assert.Contains("time\t31\t1001\t" + Data.punkte[3, 0, 1], Table);
		Assert.StartsWith("1|" + Data.punkte[3, 0, 1] + "|0|", PlayerPrefs.GetString("ScoreData3"));
	}

	[Fact]
	public void ALevelsHighscoreShowsTheTop100AndTheFriendsWithTheOwnRank()
	{
		Start("crown");
		Click("level1");
		Click("Start");
		SolveCrown();
		string first = Data.DisplayTime(Data.punkte[3, 0, 1]);

		// a second player, with the first as a friend, and no time yet
		NewDevice();
		Start("crown");
		Click("Options");
		Click("Friends");
		Do("click " + Engine.gui.FindLastIndex(g => g.kind == "button" && g.text == ""));
		Do("type 1001");
		Click("Back");
		Click("Back");
		Click("level1");
		Click("Highscore");
		Assert.Contains(Engine.gui, g => g.image == "loading1");
		Do("wait 0.5");
		Assert.Equal(MenuGame.MenuState.score100, Menu.menuState);
		Assert.Equal(new[] { "1.", " 1001", first, "2." }, Texts.SkipWhile(t => t != "1.").Take(4));
		Assert.Equal(new[] { "Your rank", "-", "-" }, Texts.SkipWhile(t => t != "Your rank").Take(3));
		Click("Friends");
		Assert.Equal(new[] { "1.", " 1001", first }, Texts.SkipWhile(t => t != "1.").Take(3));
		Click("Back");
		Assert.Equal(MenuGame.MenuState.game, Menu.menuState);
		Assert.Contains("ads: interstitial interstitial-crown shown", Engine.lines);
		Assert.Equal(2, Engine.lines.Count(l => l == "ads: interstitial interstitial-crown loaded"));

		// his own solve: ranked and marked
		Click("Start");
		SolveCrown(3);
		Click("Close");
		Click("Highscore");
		Do("wait 0.5");
		string own = Data.DisplayTime(Data.punkte[3, 0, 1]);
		Assert.Equal(new[] { "Your rank", "2", own }, Texts.SkipWhile(t => t != "Your rank").Take(3));
		Assert.Equal("mark", Engine.gui.Find(g => g.text == "2.").image);
	}

	[Fact]
	public void InfosHighscoreShowsTheTotalsOfThePlayersWithAllSixLevels()
	{
		Directory.CreateDirectory(folder);
		File.WriteAllLines(Path.Combine(folder, "highscores.txt"), new[] { "player\t1001", "time\t31\t1001\t5000", "time\t32\t1001\t6000",
			"time\t33\t1001\t7000", "time\t34\t1001\t8000", "time\t35\t1001\t9000", "time\t36\t1001\t10000", "time\t31\t1003\t1000" });
		Start("crown");
		Assert.Equal("1002", Data.userID);
		Click("Infos");
		Click("Highscore");
		Do("wait 0.5");
		Assert.Equal(new[] { "1.", " 1001", "00:45.0", "2." }, Texts.SkipWhile(t => t != "1.").Take(4));
		Click("Back");
		Assert.Equal(MenuGame.MenuState.infos, Menu.menuState);
	}

	[Fact]
	public void TheServersBestTimeReplacesAWorseOneOfThePhone()
	{
		File.WriteAllLines(Path.Combine(folder, "highscores.txt"), new[] { "player\t1001", "time\t31\t1001\t5000" });
		PlayerPrefs.SetString("userData", "phone|1001");
		Start("crown");
		Click("level1");
		Click("Highscore");
		Do("wait 0.5");
		Assert.Equal(new[] { "Your rank", "1", "00:05.0" }, Texts.SkipWhile(t => t != "Your rank").Take(3));
		Assert.Equal(5000, Data.punkte[3, 0, 4]);
		Assert.StartsWith("1|5999900|0|5999900|5000#", PlayerPrefs.GetString("ScoreData3"));
	}

	[Fact]
	public void TheServersMessageAndNoConnectionTakeThePlaceOfTheButton()
	{
		Start("crown");
		Click("level1");
		Click("Highscore");
		Do("wait 0.5");
		Assert.Equal(MenuGame.MenuState.game, Menu.menuState);
		Assert.Contains(Engine.gui, g => g.kind == "label" && g.text == "No times yet");
		Assert.Equal("Noch keine Zeiten", Data.label[57, 0]);

		Start("crown", _ => Engine.servers.Clear());
		Click("Infos");
		Click("Highscore");
		Do("wait 0.5");
		Assert.Contains(Engine.gui, g => g.kind == "label" && g.text == "No connection");
	}
}
