// Stand-in for the highscore server at MenuGame's url, a game's server that is not rebuilt: it answers
// MenuGame's form posts in the server's format, with no network, and keeps its table in a file of its own.
//   fx=4 a new player: "<userid>#"        fx=1 a time: the lower one per gameid and userid is kept
//   fx=2 the lists: "top~friends~rank~best", top and friends as "time|userid|name#", fastest first
//   a bad proof, an unknown fx, or no times yet: "~<message de>~<message en>"
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace HighscoreServer
{
	public class Server
	{
		readonly string file;
		// a total's gameid and the gameids that it adds up; a player has a total once he has all of them
		readonly Dictionary<string, string[]> totals;
		readonly List<string> players = new List<string>();
		readonly Dictionary<(string game, string user), int> times = new Dictionary<(string, string), int>();

		public Server(string file, Dictionary<string, string[]> totals)
		{
			this.file = file;
			this.totals = totals;
			if (!File.Exists(file)) return;
			foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')))
			{
				if (f[0] == "player") players.Add(f[1]);
				else times[(f[1], f[2])] = int.Parse(f[3]);
			}
		}

		public string Answer(Dictionary<string, string> form)
		{
			if (!ProofOk(form)) return "~Ungültige Anfrage~Invalid request";
			string fx = form.GetValueOrDefault("fx");
			if (fx == "4")
			{
				string user = (1001 + players.Count).ToString();
				players.Add(user);
				Save();
				return user + "#";
			}
			if (fx == "1")
			{
				var key = (form["gameid"], form["userid"]);
				int score = int.Parse(form["score"]);
				if (!times.TryGetValue(key, out int old) || score < old) times[key] = score;
				Save();
				return "ok";
			}
			if (fx == "2") return Lists(form["gameid"], form["userid"], form.GetValueOrDefault("plist", string.Empty).Split(','));
			return "~Unbekannte Anfrage~Unknown request";
		}

		// data is the 8 digits of the proof, then their sum plus the score
		static bool ProofOk(Dictionary<string, string> form)
		{
			string data = form.GetValueOrDefault("data", string.Empty);
			return data.Length > 8 && data.Take(8).All(char.IsDigit) && int.TryParse(form.GetValueOrDefault("score"), out int score)
				&& int.TryParse(data.Substring(8), out int sum) && sum == data.Take(8).Sum(c => c - '0') + score;
		}

		string Lists(string game, string user, string[] friends)
		{
			List<(string user, int time)> list = Board(game).OrderBy(e => e.time).ToList();
			if (list.Count == 0) return "~Noch keine Zeiten~No times yet";
			string Rows(IEnumerable<(string user, int time)> rows) => string.Concat(rows.Select(e => e.time + "|" + e.user + "|#"));
			int rank = list.FindIndex(e => e.user == user);
			return Rows(list.Take(100)) + "~" + Rows(list.Where(e => e.user == user || friends.Contains(e.user))) + "~"
				+ (rank < 0 ? string.Empty : (rank + 1).ToString()) + "~" + (rank < 0 ? string.Empty : list[rank].time.ToString());
		}

		IEnumerable<(string user, int time)> Board(string game)
		{
			if (!totals.TryGetValue(game, out string[] parts)) return times.Where(t => t.Key.game == game).Select(t => (t.Key.user, t.Value));
			return times.Keys.Select(k => k.user).Distinct().Where(u => parts.All(p => times.ContainsKey((p, u))))
				.Select(u => (u, parts.Sum(p => times[(p, u)])));
		}

		void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, players.Select(p => "player\t" + p).Concat(times.Select(t => $"time\t{t.Key.game}\t{t.Key.user}\t{t.Value}")));
		}
	}
}
