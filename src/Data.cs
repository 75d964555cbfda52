using UnityEngine;

// What every game of the bundle shares: texts, game names and IDs, times, player and settings.
// Index 6 of the per-game arrays is the bundle's own row; gameID 7 and 8 are GameBrain and CreateGrid6.
public static class Data 
{
	public static int				language = 1;
	public static int				gameID;
	public static string			version = "1.0";
	
	public static string[,]			label = new string[,]{
		{"Zurück","Back"},							// 0
		{"Optionen","Options"},
		{"Infos","Infos"},
		{"",""},
		{"",""},
		{"Top 100","Top 100"},						// 5
		{"Freunde","Friends"},
		{"Dein Rang","Your rank"},
		{"Menü","Menu"},
		{"",""},
		{"",""},									// 10
		{"Sound","Sound"},
		{"",""},
		{"Musik","Music"},
		{"Vibration","Vibration"},
		{"Zurücksetzen","Reset"},					// 15
		{"",""},
		{"Ja","Yes"},
		{"Abbrechen","Cancel"},
		{"",""},
		{"",""},									// 20
		{"Hilfe","Help"},
		{"Weitere Spiele","More games"},
		{"Bewerten","Rate"},
		{"Teilen","Share"},
		{"aus","off"},								// 25
		{"an","on"},
		{"Spieler-ID","Player ID"},
		{"",""},
		{"",""},
		{"Freunde","Friends"},						// 30
		{"",""},
		{"Neue Runde","New round"},
		{"Runde","Round"},
		{"Bereit?","Ready?"},
		{"Nochmal","Again"},						// 35
		{"",""},
		{"Alle Zeiten zurücksetzen?","Reset all times?"},
		{"",""},
		{"Rundenzeit","Round time"},
		{"Bestzeit","Best time"},					// 40
		{"Lied 1","Song 1"},
		{"Lied 2","Song 2"},
		{"Lied 3","Song 3"},
		{"Lied 4","Song 4"},
		{"Lied 5","Song 5"},						// 45
		{"Lied 6","Song 6"},
		{"",""},
		{"",""},
		{"",""},
		{"",""},									// 50
		{"Keine Verbindung","No connection"},
		{"Statistik","Statistics"},
		{"Schließen","Close"},
		{"",""},
		{"",""},									// 55
		{"",""},
		{"Serverfehler","Server error"}};
	
	public static string[]			gName = new string[]{"15 Puzzle","Nurikabe","Ultranon","Crown","Memo","Sikaku","Puzzle 6","Brain","Cubes"};
	public static string[]			gameName = new string[]{"puzzle15","nurikabe","ultranon","crown","memo","sikaku","puzzle6","brain","cubes"};
	// the highscore server's game IDs: the six levels, then the total
	public static int[,]			gID = new int[,]{
		{1,2,3,4,5,6,7},
		{11,12,13,14,15,16,17},
		{21,22,23,24,25,26,27},
		{31,32,33,34,35,36,37},
		{41,42,43,44,45,46,47},
		{51,52,53,54,55,56,57},
		{61,62,63,64,65,66,67},
		{71,72,73,74,75,76,77},
		{81,82,83,84,85,86,87}};
	// the ad units of the maker's account are not in this source: placeholders
	public static string[]			adwAndroid = new string[]{"banner-puzzle15","banner-nurikabe","banner-ultranon","banner-crown","banner-memo","banner-sikaku","banner-puzzle6","banner-brain","banner-cubes"};
	public static string[]			adwAndroid2 = new string[]{"interstitial-puzzle15","interstitial-nurikabe","interstitial-ultranon","interstitial-crown","interstitial-memo","interstitial-sikaku","interstitial-puzzle6","interstitial-brain","interstitial-cubes"};
	public static int[]				songID = new int[]{0,1,2,3,4,5,0,1,2};
	
	public static bool[]			newLap = new bool[9];
	public static int[]				lap = new int[9];
	// [game, level, k]: 0 unlocked, 1 best time of the round, 2 score not sent, 3 what a reset puts into 1, 4 best time, 5 running time (ms)
	public static int[,,]			punkte = new int[9,9,6];
	
	public static string			userID = string.Empty;
	public static string			deviceID = string.Empty;
	public static string[]			friendsList = new string[]{"","","","","","","","","",""};
	public static string[,]			score100 = new string[100,3];
	public static string[,]			scoreFriends = new string[10,3];
	public static int				rang = -1;
	public static int				rangFriends = -1;
	public static string			bestTime = "-";
	public static bool				hsActive;
	
	public static bool				sound = true;
	public static bool				music = true;
	public static bool				vibra = true;
	
	public static string			proofString;
	public static int				proofSum;
	
	private static Color[]			farben = new Color[]{Color.white, Color.red, Color.green, Color.blue, Color.yellow};
	
	static Data()
	{
		for(int g=0;g<9;g++)
		{
			for(int l=0;l<6;l++)
			{
				punkte[g,l,1] = 5999900;
				punkte[g,l,3] = 5999900;
				punkte[g,l,4] = 5999900;
			}
			punkte[g,0,0] = 1;
		}
	}
	
	// mm:ss.t
	public static string	DisplayTime( int ms )
	{
		return string.Format("{0:00}:{1:00}.{2}", ms/60000, (ms/1000)%60, (ms/100)%10);
	}
	
	public static void	SetProof()
	{
		proofString = string.Empty;
		proofSum = 0;
		for(int i=0;i<8;i++)
		{
			int z = Random.Range(0,10);
			proofString += z;
			proofSum += z;
		}
	}
	
	// 0 empty, 11/22/33/44 the four colours, value+4 the same colour, darker: fixed
	public static void	SetTex( GameObject go, int value )
	{
		bool	fix = value%11 != 0;
		Color	farbe = farben[(fix ? value-4 : value)/11];
		if ( fix )
		{
			farbe = new Color(farbe.r*0.5f, farbe.g*0.5f, farbe.b*0.5f);
		}
		go.GetComponent<Renderer>().material.color = farbe;
	}
}
