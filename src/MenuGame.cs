/*
 * Runs a puzzle game's whole menu layer with Unity's immediate-mode GUI, from level choice and
 * options to highscores and the in-game dialogs. Start sizes every layout value from the screen,
 * picks the game component by gameID, loads saved settings and scores from PlayerPrefs and,
 * outside the pro build, sets up banner and interstitial ads. Update advances two slide-in
 * animations, touch-scroll inertia, the Android back key and the highscore loading spinner. OnGUI
 * redraws the screen named by menuState each frame and changes state on button presses. The game
 * component reports back through SetGameState and the StartTimer/GetTime pair, which fill the
 * per-level times in Data.punkte that SetScoreData saves and SetScore uploads, while form-post
 * coroutines write server results back into Data.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;

/// <summary>
/// All screens share one grid: startPos is the top edge below the banner, pos is the row step
/// h1+dif, and rows sit at startPos+dif+k*pos, so changing h1 or dif moves every button on every
/// screen.
/// </summary>
public class MenuGame : MonoBehaviour {

	/// <summary>
	/// Indexes every per-game slot in Data (punkte, songID, lap, newLap, ad unit ids) and chooses
	/// the game component in Start, so it must lie in the range those arrays were built for.
	/// </summary>
	public int gameID=0;
	public GUIStyle myStyle;
	public GUIStyle styleTab1;
	public GUIStyle styleTab2;
	public GUIStyle styleBtn1;
	public GUIStyle styleBtn2;
	public GUIStyle styleInput;
	public GUIStyle styleImage;
	public GameObject game;
	public GameTemplate gameScript;
	public SoundManager sndManager;
	/// <summary>
	/// Layout cache filled in Start: w is the screen width, h the usable height below startPos, h1
	/// the row height, dif a margin of 1.5% of the width, pos one row plus margin, w1 a full-width
	/// button and w2 a half-width button.
	/// </summary>
	private float w;
	private float h;
	private float h1;
	private float dif;
	private float pos;
	private float w1;
	private float w2;
	public Texture2D[] txtColor;	
	public Texture2D[] txtGui;
	public Texture2D[] txtMenu;
	public Texture2D[] imgLang;
	/// <summary>
	/// Screen the two highscore views go back to; set to infos or game just before GetScore is
	/// called.
	/// </summary>
	public MenuState lastMenuState;
	public MenuState menuState;
	public WinMode winState;
	/// <summary>
	/// Controls whether the centred dialog is drawn on the options and game screens.
	/// </summary>
	public bool showWin=false;
	/// <summary>
	/// True while a round runs; Update then copies the live time into column 5 of Data.punkte every
	/// frame.
	/// </summary>
	public bool los=false;
	private float timer=0.0f;
	private float startTime;
	/// <summary>
	/// Milliseconds already counted before the last StartTimer call, so a resumed round continues
	/// from its paused time.
	/// </summary>
	private int curTime=0;
	private int gameMode=0;
	private int level=0;
	/// <summary>
	/// Snapshots of a level's lap best (column 1) and all-time best (column 4), taken before a
	/// round, because SetGameState overwrites those columns before it computes the difference text.
	/// </summary>
	private int bestScore1;
	private int bestScore4;
	/// <summary>
	/// Summed lap-best and all-time-best times of the six levels, formatted when the infos screen
	/// is opened.
	/// </summary>
	private string sumTime1=string.Empty;
	private string sumTime4=string.Empty;
	/// <summary>
	/// Level index of the last GetScore call; 6 marks the overall request so WaitForRequest stores
	/// its best time in a separate slot.
	/// </summary>
	private int getSum=0;
	/// <summary>
	/// Signed time difference shown in the finish dialog, built in SetGameState.
	/// </summary>
	private string scoreDif=string.Empty;
	/// <summary>
	/// startPosMerker is the resting top edge; startPos is that edge plus the current slide offset
	/// from startPosSlide.
	/// </summary>
	private float startPos=0;
	private float startPos2=0;
	private float startPosMerker=0.0f;
	private float scroller=0;
	private int startPosCnt=0;
	/// <summary>
	/// Slide offsets in pixels; a counter starts at the last index and steps down, so a reset gives
	/// startPos = resting +256, then +128, +64 and so on to +1 and +0, after which the counter
	/// reaches -1 and the animation stops.
	/// </summary>
	private int[] startPosSlide={0,1,2,4,8,16,32,64,128,256};
	/// <summary>
	/// Same slide scheme for the dialog window, with its own counter and timer so both animations
	/// can run at once.
	/// </summary>
	private float startPosWin=0;
	private float startPosWin2=0;
	private float startPosWinMerker=0.0f;
	private float scrollerWin=0;
	private int startPosWinCnt=0;
	/// <summary>
	/// Accumulates time for the spinner; one frame step per 0.2 s.
	/// </summary>
	private float hsLoadTimer;
	/// <summary>
	/// Highscore request state: -1 idle with button shown, 0 to 3 spinner frame while loading, -2
	/// network error, -3 server-reported error.
	/// </summary>
	private int hsLoadIndex=-1;
	/// <summary>
	/// Endpoint that registration, score upload and highscore requests all post their forms to.
	/// </summary>
	private string url="http://www.puzzlegames.example/cgi-bin/elvevel/belvaren.pl";
	private WWWForm form;
	private WWW www;

	/// <summary>
	/// Friends slot the open touch keyboard writes into.
	/// </summary>
	private int curInput=0;
	private TouchScreenKeyboard keyboard; 
	/// <summary>
	/// Latch for the Android back key: set while the key is up, cleared on the first held frame, so
	/// one press triggers one action.
	/// </summary>
	private bool taste=false;
	/// <summary>
	/// Counts mouse-down events since the last release; only the first stores the list position at
	/// the start of a press.
	/// </summary>
	private int press=0;
	public GoogleMobileAds.Api.InterstitialAd interstitial;

	/// <summary>
	/// Extra text drawn between the time columns, only on the gameID 5 game screen.
	/// </summary>
	public string spezial=string.Empty;
	/// <summary>
	/// Start creates only the first entry, the one list every scroll view here uses.
	/// </summary>
	private ScrollData[] scrollArray=new ScrollData[2];
	/// <summary>
	/// Per-list scroll state: pos is the offset given to GUI.BeginScrollView, dir the sign of the
	/// last drag, delta the inertia speed in pixels per frame, start and end the vertical touch
	/// band measured from the top of the screen, press the offset when a press began.
	/// </summary>
	public class ScrollData
	{
		public Vector2 pos=Vector2.zero;
		public int dir=0; 
		public float delta=0;
		public float start=0;
		public float end=0;
		public float press=0;
	}
	/// <summary>
	/// Opens the Android share sheet through JNI calls, so it works only on Android builds.
	/// </summary>
	public class NativeShare : MonoBehaviour {
		public string ScreenshotName = "screenshot.png";

		/// <summary>
		/// Captures a screenshot under ScreenshotName, then hands the text and a persistent-data
		/// path to Share.
		/// </summary>
		public void ShareScreenshotWithText(string text)
		{
			string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
			Application.CaptureScreenshot(ScreenshotName);
			Share(text, screenShotPath, string.Empty, string.Empty);
		}

		/// <summary>
		/// Builds an ACTION_SEND intent of type text/plain with a fixed title extra and shareText
		/// as EXTRA_TEXT, wraps it in a chooser titled with subject and starts it from Unity's
		/// current activity.
		/// </summary>
		public void Share(string shareText, string imagePath, string url, string subject = "")
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "title");  
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);  

			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
			currentActivity.Call("startActivity", chooser);
		}
	}

	/// <summary>
	/// Each value selects one branch of OnGUI; Update's back key and the Back buttons move between
	/// them.
	/// </summary>
	public enum MenuState
	{
		menu=0,
		game=1,
		infos=2,
		score100=3,
		scoreFriends=4,
		friends=5,
		options=6
	}

	/// <summary>
	/// Content of the game-screen dialog: start before a round, ready when the lap best was not
	/// beaten, next for a new lap best, best for a new all-time best; SetGameState sets error.
	/// </summary>
	public enum WinMode
	{
		start=0,
		ready=1,
		error=2,
		best=3,
		next=4
	}

	/// <summary>
	/// proVersion skips the ads, the language check, the settings and friends loading, and uses a
	/// layout without a banner offset.
	/// </summary>
	public bool advActive=false;
	public bool proVersion=false;


	//--------------------------------------------------------------//
	// 	Start()                                                     //
	//--------------------------------------------------------------//
	void Start () {
		// Outside the pro build a German system language sets Data.language to 0; any other
		// language keeps the current value.
		if(proVersion==false)
		{
			if(Application.systemLanguage==SystemLanguage.German){Data.language=0;}
			Data.gameID=gameID;
		}
		// Fetched before GetEnvData, which may start music through it.
		sndManager=Camera.main.GetComponent<SoundManager>();
		w=Screen.width;
		// Example for a 1080-pixel-wide screen: dif 16.2, w1 = 1080-32.4 = 1047.6, w2 =
		// (1080-48.6)/2 = 515.7.
		dif=w*0.015f;
		w1=w-(2*dif);
		w2=(w-(3*dif))/2;

		// The pro build has no banner, so the resting top edge is one row (h1+dif) and h is the
		// height left below it.
		if(proVersion==true)
		{
			h=Screen.height;
			// Row height is 7% of the full height, truncated to whole pixels.
			h1=(int)(h*0.07f);
			pos=h1+dif;
			startPosMerker=pos;
			startPos=startPosMerker;
			h=Screen.height-startPos;
			// Top of the game area, three rows below the header; the game component receives it in
			// StartInit.
			startPos2=startPos+(3*(h1+dif));
		}
		else
		{
			// Must run before h is set because RequestBanner writes the banner height into
			// startPos.
			RequestBanner();
			h=Screen.height-startPos;
			// Here the row height is 6.5% of the height left below the banner.
			h1=(int)(h*0.065f);
			pos=h1+dif;
			startPos2=startPos+(3*(h1+dif));
		}
		// Centres the w*0.75-tall dialog in the space below the game header; e.g. height 1920,
		// startPos2 600, w 1080 gives 600+(1920-600-810)/2 = 855.
		startPosWin=startPos2+((Screen.height-startPos2-(w*0.75f))/2);
		startPosWinMerker=startPosWin;
		for(int i=0;i<1;i++)
		{
			scrollArray[i]=new ScrollData();
		}
		// The touch scroll band runs from below the column header row to above the footer row.
		scrollArray[0].start=startPos+pos+h1;
		scrollArray[0].end=Screen.height-(h1)-(1*pos)-dif;
		// Font sizes follow the row height so text fits the buttons on any screen.
		styleTab1.fontSize=(int)(h1*0.42f);
		styleTab2.fontSize=(int)(h1*0.42f);
		styleInput.fontSize=(int)(h1*0.42f);
		styleInput.padding.left=(int)(w*0.02f);
		styleImage.fontSize=(int)(h1*0.29f);
		styleImage.padding.top=(int)(w*0.01f);
		styleBtn1.fontSize=(int)(h1*0.5f);
		styleBtn2.fontSize=(int)(h1*0.5f);
		// Button and tab backgrounds come from fixed slots of txtGui, which must hold at least 17
		// textures for the indices used in this class.
		styleBtn1.normal.background=txtGui[0];
		styleBtn1.active.background=txtGui[1];
		styleBtn2.normal.background=txtGui[2];
		styleBtn2.active.background=txtGui[3];
		styleTab1.normal.background=txtGui[4];
		styleTab2.normal.background=txtGui[5];
		myStyle.fontSize=(int)(h1*0.35f);
		myStyle.padding.bottom=(int)(Screen.height*0.015f);
		// gameIDs 0 to 5 each pick one game component; any other id keeps whatever gameScript
		// already holds.
		if(gameID==0)
		{
			gameScript=game.GetComponent<Game15PuzzleOrtho>();
		}
		else if(gameID==1)
		{
			gameScript=game.GetComponent<GameNurikabe>();
		}
		else if(gameID==2)
		{
			gameScript=game.GetComponent<GameUltranon>();
		}
		else if(gameID==3)
		{
			gameScript=game.GetComponent<GameCrown>();
		}
		else if(gameID==4)
		{
			gameScript=game.GetComponent<MainMemo>();
		}
		else if(gameID==5)
		{
			gameScript=game.GetComponent<GameSikaku>();
		}
		// User data loads first, so a stored userID is ready when GetFriendsData seeds the first
		// friends slot.
		GetUserData();
		if(proVersion==false)
		{
			GetEnvData();
			GetFriendsData();
		}
		GetScoreData();
		// Hides the game's display until a level is chosen on the menu.
		gameScript.Show(false);
		// Music is skipped when this game's song id equals the entry at index 6 of songID.
		if(Data.songID[gameID]!=Data.songID[6])
		{
			sndManager.PlayMusic(Data.songID[gameID]);
		}
		// Starts the slide-in from the largest offset.
		startPosCnt=(startPosSlide.Length-1);
		Debug.Log("start");

	}
	/// <summary>
	/// Re-enters the menu with a fresh slide-in and restarts the game's music, fetching the sound
	/// manager when the field is still null.
	/// </summary>
	public void Init()
	{
		startPosCnt=(startPosSlide.Length-1);
		menuState=MenuState.menu;
		if(Data.songID[gameID]!=Data.songID[6])
		{
			Debug.Log("gameID:"+sndManager);
			if(sndManager==null)
			{
				sndManager=Camera.main.GetComponent<SoundManager>();
			}
			sndManager.PlayMusic(Data.songID[gameID]);
		}
		Debug.Log("init:"+startPosCnt);
	}
	/// <summary>
	/// Places a standard banner at the top and reserves 55*dpi/160 pixels above the layout for it,
	/// e.g. 110 pixels at 320 dpi, then preloads the first interstitial.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId=Data.adwAndroid[gameID];
		var banner=new GoogleMobileAds.Api.BannerView(adUnitId,GoogleMobileAds.Api.AdSize.Banner,GoogleMobileAds.Api.AdPosition.Top);
		startPosMerker=(int)(55f*(Screen.dpi/160f));
		startPos=startPosMerker;
		GoogleMobileAds.Api.AdRequest request=new GoogleMobileAds.Api.AdRequest.Builder().Build();
		banner.LoadAd(request);
		CreateAdvertising();
	}
	/// <summary>
	/// Creates and loads a new interstitial each call from the game's second ad unit id.
	/// </summary>
	public void CreateAdvertising()
	{
		string adUnitId=Data.adwAndroid2[gameID];
		interstitial=new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		GoogleMobileAds.Api.AdRequest request=new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	/// <summary>
	/// Shows the interstitial only when it has finished loading, and always requests a new one so
	/// the next call has a fresh ad.
	/// </summary>
	public void ShowAdvertising()
	{
		if(proVersion==false)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			CreateAdvertising();
		}
	}
	//--------------------------------------------------------------//
	// 	Update()                                                    //
	//--------------------------------------------------------------//
	void Update () {
		// While a round runs the live time is written every frame, which is what the game screen
		// displays.
		if(los==true)
		{
			Data.punkte[gameID,level,5]=GetTime();
		}
		// One slide step per 0.015 s of accumulated time and at most one per frame, so at low
		// frame rates the slide takes longer.
		if(startPosCnt>=0)
		{
			startPos=startPosMerker+startPosSlide[startPosCnt];
			startPos2=startPos+(3*(h1+dif));
			scroller+=Time.deltaTime;
			if(scroller>=0.015f)
			{
				scroller=0;
				startPosCnt--;
			}
		}
		// Same stepping for the dialog, which also moves startPosWin2 with it.
		if(startPosWinCnt>=0)
		{
			startPosWin=startPosWinMerker+startPosSlide[startPosWinCnt];
			startPosWin2=startPosWin+(3*(h1+dif));
			scrollerWin+=Time.deltaTime;
			if(scrollerWin>=0.015f)
			{
				scrollerWin=0;
				startPosWinCnt--;
			}
		}
		// In the editor touch handling is skipped; OnGUI scrolls on mouse drags instead.
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
		}
		else if(Input.touchCount>0)
		{
			// Only the first touch is tracked, and only while it is moving.
			Touch touch=Input.touches[0];
			if(touch.phase==TouchPhase.Moved)
			{
				for(int i=0;i<1;i++)
				{
					// Touch y counts from the bottom, so Screen.height minus y converts it to the
					// top-down band stored in start and end.
					if(Screen.height-touch.position.y>scrollArray[i].start)
					{
						if(Screen.height-touch.position.y<scrollArray[i].end)
						{
							// Scales the finger movement by frame time over touch time; e.g. a
							// 0.016 s frame and a 0.032 s touch interval halve it. Zero, NaN or
							// infinity fall back to 1, using the raw delta.
							float v=Time.deltaTime/touch.deltaTime;
							if((v==0f || float.IsNaN(v)) || float.IsInfinity(v))
							{
								v=1f;
							}
							Vector2 mov=touch.deltaPosition*v;
							// Moving the finger up adds to the scroll offset, which moves the list
							// content up.
							scrollArray[i].pos.y+=mov.y;
							scrollArray[i].delta=mov.y;
							if(scrollArray[i].delta>0)
							{
								scrollArray[i].dir=1;
							}
							else
							{
								scrollArray[i].dir=-1;
							}
							// Speed is kept unsigned; direction lives in dir for the inertia
							// phase.
							scrollArray[i].delta=Mathf.Abs(mov.y);
						}
					}
				}
			}
		}
		else
		{
			// With no touch the list keeps moving by delta each frame while delta drops 200 pixels
			// per second; e.g. delta 20 at 60 fps falls about 3.3 per frame and stops after six
			// frames.
			for(int i=0;i<1;i++)
			{
				if(scrollArray[i].delta>0)
				{
					if(scrollArray[i].dir==1)
					{
						scrollArray[i].pos.y+=scrollArray[i].delta;
					}
					else if(scrollArray[i].dir==-1)
					{
						scrollArray[i].pos.y-=scrollArray[i].delta;
					}
					scrollArray[i].delta-=200*Time.deltaTime;
				}
			}
		}
		// Stores the list offset at the moment a press starts.
		if(Input.GetMouseButtonDown(0))
		{
			press++;
			if(press==1)
			{
				for(int i=0;i<1;i++)
				{
					scrollArray[i].press=scrollArray[i].pos.y;
				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			press=0;
			
		}
		// Back key, Android only: options and infos go to the menu, an idle game screen goes to
		// the menu, friends goes to options, the menu in the pro build calls
		// MenuPuzzle6.ShowMainMenu, and the score views show an ad and return to lastMenuState; a
		// running round ignores it.
		if(Application.platform==RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape))
			{
				if(taste)
				{
					taste=false;
					// Clearing hsActive stops a highscore reply still in flight from switching to
					// the list afterwards.
					Data.hsActive=false;
					if(menuState==MenuState.options || menuState==MenuState.infos)
					{
						showWin=false;
						startPosCnt=(startPosSlide.Length-1);
						menuState=MenuState.menu;	
					}
					else if(menuState==MenuState.game && los==false)
					{
						showWin=false;
						startPosCnt=(startPosSlide.Length-1);
						menuState=MenuState.menu;	
					}
					else if(menuState==MenuState.friends)
					{
						startPosCnt=(startPosSlide.Length-1);
						menuState=MenuState.options;
					}
					else if(menuState==MenuState.menu)
					{
						if(proVersion)
						{
							MenuPuzzle6 menuScript=Camera.main.GetComponent<MenuPuzzle6>();
							menuScript.ShowMainMenu();
						}
					}
					else if(menuState==MenuState.score100 || menuState==MenuState.scoreFriends)
					{
						ShowAdvertising();
						SetDisplay();
						hsLoadIndex=-1;
						startPosCnt=(startPosSlide.Length-1);
						menuState=lastMenuState;	
					}
				}
			}
			else
			{
				taste=true;
			}
		}
		// Cycles the spinner frames 0 to 3 while a highscore request is pending; negative states
		// are left alone.
		if(hsLoadIndex>-1)
		{
			hsLoadTimer+=Time.deltaTime;
			if(hsLoadTimer>0.2f)
			{
				hsLoadTimer=0;
				hsLoadIndex++;
				if(hsLoadIndex>3)
				{
					hsLoadIndex=0;
				}
			}
		}
	}
	//--------------------------------------------------------------//
	// 	OnGUI()                                                     //
	//--------------------------------------------------------------//
	private void OnGUI ()
	{
		// Editor-only drag scrolling inside the list area; Use consumes the event so no other
		// control also handles it.
		if(Application.platform==RuntimePlatform.WindowsEditor)
		{
			Event e=Event.current;
			Rect r100_list=new Rect(0f, startPos+h*0.15f, w, h*0.7f);
			if(r100_list.Contains(Event.current.mousePosition) && e.type==EventType.MouseDrag && e.button==0)
			{
				scrollArray[0].pos.y+=-Event.current.delta.y;
				Event.current.Use();
			}
		}
		// Level menu: a 3 by 2 grid of level cells above a lap row and a footer with options and
		// infos.
		if(menuState==MenuState.menu)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);


			float x1=dif;
			float y1=startPos+dif;
			// Cell height splits the usable height, minus the two footer rows and four margins,
			// into three rows.
			float v=((h-(2*pos)-(4*dif))/3);
			int pkt_cnt=0;
			// pkt_cnt walks the levels 0 to 5 left to right, top to bottom; a cell sits at x =
			// dif+z2*(dif+w2) and y = startPos+dif+z1*(dif+v).
			for(int z1=0;z1<3;z1++)
			{
				for(int z2=0;z2<2;z2++)
				{
					// Column 0 equal to 1 means the level is unlocked and playable.
					if(Data.punkte[gameID,pkt_cnt,0]==1)
					{
						// The selected level's highlight is drawn first so the button lies on top
						// of it.
						if(pkt_cnt==level)
						{
							myStyle.normal.background=txtMenu[7];
							GUI.Label(new Rect(x1+(z2*dif)+(z2*w2), y1+(z1*dif)+(z1*v), w2, v), string.Empty, myStyle);
						}
						myStyle.normal.background=txtMenu[pkt_cnt];
						// Two lines per cell: lap best (column 1) and all-time best (column 4).
						string display1=Data.DisplayTime(Data.punkte[gameID,pkt_cnt,1]);
						display1=display1+"\n"+Data.DisplayTime(Data.punkte[gameID,pkt_cnt,4]);
						if(GUI.Button(new Rect(x1+(z2*dif)+(z2*w2), y1+(z1*dif)+(z1*v), w2  , v), display1 , myStyle))
						{
							// Choosing a level goes straight to the game screen with the start
							// dialog sliding in.
							level=pkt_cnt;
							hsLoadIndex=-1;
							{
								menuState=MenuState.game;
								SetDisplay();
								gameScript.StartInit(level,startPos2);
								// A round left running on another level has its time cleared
								// before los is reset.
								if(los)
								{
									Data.punkte[gameID,level,5]=0;
								}
								los=false;
								showWin=true;
								winState=WinMode.start;
								startPosCnt=(startPosSlide.Length-1);
								startPosWinCnt=(startPosSlide.Length-1);
							}
							
						}
						// A marker appears on a finished level: for the last level when a new lap
						// is pending, otherwise when the next level is unlocked.
						if(pkt_cnt==5)
						{
							if(Data.newLap[gameID]==true)
							{
							myStyle.normal.background=txtGui[10];
							GUI.Label(new Rect( x1+(z2*dif)+(z2*w2)+(w2-(w2/4)), y1+(z1*dif)+(z1*v)+(v-(v/3.7f)), w2/5, v/5), string.Empty, myStyle);
							}
						}
						else if(Data.punkte[gameID,pkt_cnt+1,0]==1)
						{
							myStyle.normal.background=txtGui[10];
							GUI.Label(new Rect( x1+(z2*dif)+(z2*w2)+(w2-(w2/4)), y1+(z1*dif)+(z1*v)+(v-(v/3.7f)), w2/5, v/5), string.Empty, myStyle);
						}

					}
					else
					{
						string display1=Data.DisplayTime(Data.punkte[gameID,pkt_cnt,1]);
						display1=display1+"\n"+Data.DisplayTime(Data.punkte[gameID,pkt_cnt,4]);
						myStyle.normal.background=txtMenu[6];
						GUI.Label(new Rect(x1+(z2*dif)+(z2*w2), y1+(z1*dif)+(z1*v), w2  , v), display1 , myStyle);
					}
					pkt_cnt++;
				}
			}

			// With a new lap pending the row is a button naming the next lap (lap+2 because lap
			// counts from 0); otherwise it shows the current lap (lap+1).
			if(Data.newLap[gameID]==true)
			{
				if(GUI.Button(new Rect(dif, startPos+h-pos-pos, w1, h1), Data.label[32,Data.language]+" "+(Data.lap[gameID]+2), styleBtn1))
				{
					NewLap();
					Data.newLap[gameID]=false;
					startPosCnt=(startPosSlide.Length-1);
				}
			}
			else
			{
				GUI.Label(new Rect(dif, startPos+h-pos-pos, w1, h1), Data.label[33,Data.language]+" "+(Data.lap[gameID]+1), styleTab1);
			}

			if(GUI.Button(new Rect(dif, startPos+h-pos, w2, h1), Data.label[1,Data.language], styleBtn2))
			{
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.options;
			}

			if(GUI.Button(new Rect((2*dif)+w2, startPos+h-pos, w2, h1), Data.label[2,Data.language], styleBtn2))
			{
				// Sums the lap bests and all-time bests of all six levels for the infos screen.
				int sumDisplay1=0;
				int sumDisplay4=0;
				for(int i=0;i<6;i++)
				{
					sumDisplay1+=Data.punkte[gameID,i,1];
					sumDisplay4+=Data.punkte[gameID,i,4];
				}
				sumTime1=Data.DisplayTime(sumDisplay1);
				sumTime4=Data.DisplayTime(sumDisplay4);
				hsLoadIndex=-1;
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.infos;
			}
		}
		else if(menuState==MenuState.infos)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);

			// Infos rows: user id, summed lap bests and summed all-time bests.
			GUI.Label(new Rect(dif, startPos+(1*pos), w2+(dif/2), h1), Data.label[27,Data.language]+":", styleTab1);
			GUI.Label(new Rect(dif+w2+(dif/2), startPos+(1*pos), w2+(dif/2), h1), Data.userID, styleTab2);

			GUI.Label(new Rect(dif, startPos+(2*pos), w2+(dif/2), h1), Data.label[39,Data.language]+":", styleTab1);
			GUI.Label(new Rect(dif+w2+(dif/2), startPos+(2*pos), w2+(dif/2), h1), sumTime1, styleTab2);

			GUI.Label(new Rect(dif, startPos+(3*pos), w2+(dif/2), h1), Data.label[40,Data.language]+":", styleTab1);
			GUI.Label(new Rect(dif+w2+(dif/2), startPos+(3*pos), w2+(dif/2), h1), sumTime4, styleTab2);

			// Help link uses language code de for language 0 and en otherwise.
			if(GUI.Button(new Rect(dif, startPos+dif+(4*pos), w1, h1), Data.label[21,Data.language], styleBtn1))
			{
				string lang="en";
				if(Data.language==0){lang="de";}
				Application.OpenURL("http://www.puzzlegames.example/games/"+Data.gameName[gameID]+"/help/"+lang+"/");
			}
			if(GUI.Button(new Rect(dif, startPos+dif+(5*pos), w1, h1), Data.label[22,Data.language], styleBtn1))
			{
				Application.OpenURL("market://search?q=pub:wellenix");
			}
			if(GUI.Button(new Rect(dif, startPos+dif+(6*pos), w1, h1), Data.label[23,Data.language], styleBtn1))
			{
				string lang="en";
				if(Data.language==0){lang="de";}
				Application.OpenURL("market://details?id=com.wellenix."+Data.gameName[gameID]+"&hl="+lang);
			}
			// Share text adds the all-time bests of all levels and the selected level's best, in
			// German for language 0 and in English otherwise, with the ordinal taken from level (0
			// to 5).
			if(GUI.Button(new Rect(dif, startPos+dif+(7*pos), w1, h1), Data.label[24,Data.language], styleBtn1))
			{
				string text="";
				string lang="en";
				if(Data.language==0){lang="de";}
				int punkten=0;
				for(int i=0;i<6;i++)
				{
					punkten+=Data.punkte[gameID,i,4];
				}
				if(Data.language==0)
				{
					text="Im Spiel "+Data.gName[gameID]+" habe ich (SpielerID:"+Data.userID+") den Highscore "+Data.DisplayTime(punkten)+" und ";
					text+="im "+(level+1)+". Level "+Data.DisplayTime(Data.punkte[gameID,level,4])+" erreicht!\n";
					text+="Kannst du meinen Highscore knacken?\n";
					text+="Kostenlos (Andriod) unter https://play.google.com/store/apps/details?id=com.wellenix."+Data.gameName[gameID]+"&hl="+lang+"\n";
					text+="Alle Spiele (Andriod): https://play.google.com/store/apps/developer?id=wellenix\n";

				}
				else
				{
					string[] level1={"1st","2nd","3rd","4th","5th","6th"};
					text="In the game "+Data.gName[gameID]+" I (GamerID:"+Data.userID+") have reached the Highscore "+Data.DisplayTime(punkten)+" and ";
					text+="in the "+level1[level]+" level "+Data.DisplayTime(Data.punkte[gameID,level,4])+"!\n";
					text+="Want to crack my Highscore?\n";
					text+="Free download (Andriod): https://play.google.com/store/apps/details?id=com.wellenix."+Data.gameName[gameID]+"&hl="+lang+"\n";
					text+="All games (Andriod) https://play.google.com/store/apps/developer?id=wellenix\n";
				}
				Debug.Log("ShareText: "+text);
				ShareText(text);
			}
			// The highscore slot shows the button when idle, label 51 after a network error, label
			// 57 for a server message, or spinner frame txtGui[13+hsLoadIndex] while loading.
			if(hsLoadIndex==-1)
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(8*pos), w1, h1), "Highscore", styleBtn1))
				{
					lastMenuState=MenuState.infos;
					hsLoadIndex=0;
					// Level 6 asks for the overall ranking; lastMenuState makes Back return here.
					GetScore(6);
				}
			}
			else if(hsLoadIndex==-2)
			{
				GUI.Label(new Rect(dif, startPos+dif+(8*pos), w1, h1), Data.label[51, Data.language], styleTab1);
			}
			else if(hsLoadIndex==-3)
			{
				GUI.Label(new Rect(dif, startPos+dif+(8*pos), w1, h1), Data.label[57, Data.language], styleTab1);
			}
			else
			{
				myStyle.normal.background=txtGui[13+hsLoadIndex];
				GUI.Label(new Rect(dif, startPos+dif+(8*pos), w1, h1), string.Empty, myStyle);
			}
			if(GUI.Button(new Rect(dif, startPos+dif+(9*pos), w1, h1), Data.label[52,Data.language], styleBtn1))
			{
				Application.OpenURL("http://www.puzzlegames.example/cgi-bin/elvevel/statistics.pl?31+"+Data.userID);
			}
			if(GUI.Button(new Rect(dif, startPos+h-pos, w1, h1), Data.label[0,Data.language], styleBtn1))
			{
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.menu;
			}
		}
		else if(menuState==MenuState.options)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);
			// Flag buttons: imgLang[1] sets language 1 and imgLang[0] sets language 0; the change
			// is not written to PlayerPrefs here.
			myStyle.normal.background=imgLang[1];
			if(GUI.Button(new Rect(dif, startPos+dif, w1*0.2f, h1), string.Empty, myStyle))
			{
				Data.language=1;
			}
			myStyle.normal.background=imgLang[0];
			if(GUI.Button(new Rect((2*dif)+w1*0.2f, startPos+dif, w1*0.2f, h1), string.Empty, myStyle))
			{
				Data.language=0;
			}
			if(Data.sound==true)
			{
				// Each toggle flips its flag and saves all settings at once through SetEnvData.
				if(GUI.Button(new Rect(dif, startPos+dif+(1*pos), w1,h1), Data.label[11,Data.language]+" "+Data.label[26,Data.language],styleBtn1))
				{
					Data.sound=false;
					SetEnvData();
				}
			}
			else
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(1*pos), w1,h1), Data.label[11,Data.language]+" "+Data.label[25,Data.language],styleBtn1))
				{
					Data.sound=true;
					SetEnvData();
				}
			}
			if(Data.music==true)
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(2*pos), w1,h1), Data.label[13,Data.language]+" "+Data.label[26,Data.language],styleBtn1))
				{
					// Turning music off stops the clip; turning it on reloads the clip of this
					// game's current song before playing.
					sndManager.asMusic.Stop();
					Data.music=false;
					SetEnvData();
				}
			}
			else
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(2*pos), w1,h1), Data.label[13,Data.language]+" "+Data.label[25,Data.language],styleBtn1))
				{
					sndManager.asMusic.clip=sndManager.aClipMusic[Data.songID[gameID]];
					sndManager.asMusic.Play();
					Data.music=true;
					SetEnvData();
				}
			}
			// The button names the current song via label 41+songID and cycles songs 0 to 5,
			// wrapping to 0; it also turns music on.
			if(GUI.Button(new Rect(dif, startPos+dif+(3*pos), w1,h1), Data.label[(41+Data.songID[gameID]),Data.language],styleBtn1))
			{
				Data.music=true;
				Data.songID[gameID]+=1;
				if(Data.songID[gameID]>5)
				{
					Data.songID[gameID]=0;
				}
				sndManager.PlayMusic(Data.songID[gameID]);
				SetEnvData();
			}
			if(Data.vibra==true)
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(4*pos), w1,h1), Data.label[14,Data.language]+" "+Data.label[26,Data.language],styleBtn1))
				{
					Data.vibra=false;
					SetEnvData();
				}
			}
			else
			{
				if(GUI.Button(new Rect(dif, startPos+dif+(4*pos), w1,h1), Data.label[14,Data.language]+" "+Data.label[25,Data.language],styleBtn1))
				{
					// Vibrates once as feedback when vibration is turned on.
					Handheld.Vibrate();
					Data.vibra=true;
					SetEnvData();
				}
			}
			// Opens the restart confirmation; while it is open the friends button does nothing.
			if(GUI.Button(new Rect(dif, startPos+dif+(6*pos), w1,h1), Data.label[15,Data.language],styleBtn1))
			{
				showWin=true;
			}

			if(GUI.Button(new Rect(dif, startPos+dif+(7*pos), w1,h1), Data.label[30,Data.language], styleBtn1))
			{
				if(showWin==false)
				{
					startPosCnt=(startPosSlide.Length-1);
					menuState=MenuState.friends;
				}
			}
			if(showWin==true)
			{
				// Same centring formula as startPosWin in Start, but computed from the current
				// startPos2, so it follows the header slide.
				float y=startPos2+((Screen.height-startPos2-(w*0.75f))/2);
				styleImage.normal.background=txtGui[7];
				GUI.Label(new Rect( w*0.1f, y, w*0.8f, w*0.75f), string.Empty, styleImage);

				styleImage.normal.background=txtGui[11];
				GUI.Label(new Rect( w*0.35f, y+w*0.02f, w*0.3f ,w*0.3f), string.Empty, styleImage);

				GUI.Label(new Rect(w*0.1f, y+w*0.33f, w*0.8f ,h1), Data.label[37,Data.language], styleTab1);
				// Confirming wipes this game's progress through RestartGame and returns to the
				// menu.
				if(GUI.Button(new Rect(w/4,y+w*0.33f+(1*pos), w/2 ,h1), Data.label[17,Data.language], styleBtn1))
				{
					showWin=false;
					RestartGame();
					startPosCnt=(startPosSlide.Length-1);
					menuState=MenuState.menu;
				}
				if(GUI.Button(new Rect(w/4,y+w*0.33f+(2*pos), w/2 ,h1), Data.label[18,Data.language], styleBtn1))
				{
					showWin=false;
				}
			}
			if(GUI.Button(new Rect(dif, startPos+h-pos, w1,h1), Data.label[0,Data.language], styleBtn1))
			{
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.menu;
			}
		}
		else if(menuState==MenuState.score100)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);
			GUI.Label(new Rect(dif, startPos+dif, w2, h1), Data.label[5,Data.language], styleTab1);
			// Switching tabs resets the scroll offset so the other list starts at its top.
			if(GUI.Button(new Rect((2*dif)+w2, startPos+dif, w2, h1), Data.label[6,Data.language],styleBtn1))
			{
				scrollArray[0].pos.y=0;
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.scoreFriends;
			}
			GUI.Label(new Rect(dif, startPos+pos+dif, w1*0.1f, h1), "Nr.", styleTab1);
			GUI.Label(new Rect(dif+w1*0.1f, startPos+pos+dif, w1*0.6f, h1), "Name", styleTab2);
			GUI.Label(new Rect(dif+w1*0.7f, startPos+pos+dif, w1*0.3f, h1), "Zeit", styleTab1);
			// The visible area sits below the column header and above two footer rows; the content
			// is 100 rows of h1, and GUIStyle.none hides both scrollbars.
			float viewHeight=h-h1-(3*pos)-dif;
			scrollArray[0].pos=GUI.BeginScrollView(new Rect(0f,startPos+pos+h1+dif,Screen.width,viewHeight),scrollArray[0].pos, new Rect(0f,0f,Screen.width,100*h1),GUIStyle.none, GUIStyle.none);
			for(int i=0;i<100;i++)
			{
				// The row whose number equals Data.rang is drawn with the highlight background.
				if((i+1)==Data.rang)
				{
					styleImage.normal.background=txtGui[10];
					GUI.Label(new Rect(dif, i*h1, w1*0.1f, h1), (i+1)+".", styleImage);
				}
				else
				{
					GUI.Label(new Rect(dif, i*h1, w1*0.1f, h1), (i+1)+".", styleTab1);
				}
				GUI.Label(new Rect(dif+w1*0.1f, i*h1, w1*0.6f, h1), Data.score100[i,0], styleTab2);
				GUI.Label(new Rect(dif+w1*0.7f, i*h1, w1*0.3f, h1), Data.score100[i,1], styleTab1);
			}
			GUI.EndScrollView();
			
			// Footer shows the player's rank, "-" when it is -1, and the best time from the last
			// reply.
			GUI.Label(new Rect(dif, startPos+h-(pos*2), w1*0.4f, h1), Data.label[7,Data.language], styleTab2);
			if(Data.rang==-1)
			{
				GUI.Label(new Rect(dif+w1*0.4f, startPos+h-(pos*2), w1*0.3f, h1), "-", styleTab1);
			}
			else
			{
				GUI.Label(new Rect(dif+w1*0.4f, startPos+h-(pos*2), w1*0.3f, h1), ""+Data.rang, styleTab1);
			}
			GUI.Label(new Rect(dif+w1*0.7f, startPos+h-(pos*2), w1*0.3f, h1), Data.bestTime, styleTab2);
			if(GUI.Button(new Rect(dif, startPos+h-pos, w1,h1), Data.label[0,Data.language], styleBtn1))
			{
				// Leaving shows an interstitial, resets the highscore state and returns to the
				// screen that asked for the list.
				ShowAdvertising();
				hsLoadIndex=-1;
				startPosCnt=(startPosSlide.Length-1);
				menuState=lastMenuState;
			}
		}
		else if(menuState==MenuState.scoreFriends)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);
			if(GUI.Button(new Rect(dif, startPos+dif, w2, h1), Data.label[5,Data.language], styleBtn1))
			{
				scrollArray[0].pos.y=0;
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.score100;
			}
			GUI.Label(new Rect((2*dif)+w2, startPos+dif, w2, h1), Data.label[6,Data.language],styleTab1);
			GUI.Label(new Rect(dif, startPos+pos+dif, w1*0.1f, h1), "Nr.", styleTab1);
			GUI.Label(new Rect(dif+w1*0.1f, startPos+pos+dif, w1*0.6f, h1), "Name", styleTab2);
			GUI.Label(new Rect(dif+w1*0.7f, startPos+pos+dif, w1*0.3f, h1), "Zeit", styleTab1);
			float viewHeight=h-h1-(3*pos)-dif;
			// Same layout as the top list with ten rows, ranked by Data.rangFriends.
			scrollArray[0].pos=GUI.BeginScrollView(new Rect(0f,startPos+pos+h1+dif,Screen.width,viewHeight),scrollArray[0].pos, new Rect(0f,0f,Screen.width,10*h1),GUIStyle.none, GUIStyle.none);
			for(int i=0;i<10;i++)
			{
				if((i+1)==Data.rangFriends)
				{
					styleImage.normal.background=txtGui[10];
					GUI.Label(new Rect(dif, i*h1, w1*0.1f, h1), (i+1)+".", styleImage);
				}
				else
				{
					GUI.Label(new Rect(dif, i*h1, w1*0.1f, h1), (i+1)+".", styleTab1);
				}
				GUI.Label(new Rect(dif+w1*0.1f, i*h1, w1*0.6f, h1), Data.scoreFriends[i,0], styleTab2);
				GUI.Label(new Rect(dif+w1*0.7f, i*h1, w1*0.3f, h1), Data.scoreFriends[i,1], styleTab1);
			}
			GUI.EndScrollView();
			
			GUI.Label(new Rect(dif, startPos+h-(pos*2), w1*0.4f, h1), Data.label[7,Data.language], styleTab2);
			if(Data.rangFriends==-1)
			{
				GUI.Label(new Rect(dif+w1*0.4f, startPos+h-(pos*2), w1*0.3f, h1), "-", styleTab1);
			}
			else
			{
				GUI.Label(new Rect(dif+w1*0.4f, startPos+h-(pos*2), w1*0.3f, h1), ""+Data.rangFriends, styleTab1);
			}
			GUI.Label(new Rect(dif+w1*0.7f, startPos+h-(pos*2), w1*0.3f, h1), Data.bestTime, styleTab2);
			if(GUI.Button(new Rect(dif, startPos+h-pos, w1,h1), Data.label[0,Data.language], styleBtn1))
			{
				ShowAdvertising();
				hsLoadIndex=-1;
				startPosCnt=(startPosSlide.Length-1);
				menuState=lastMenuState;
			}
		}
		else if(menuState==MenuState.friends)
		{
			styleImage.normal.background=txtGui[6];
			GUI.Label(new Rect(0f, 0f, w, Screen.height), string.Empty, styleImage);
			// Ten friend slots; tapping one opens a numbers-and-punctuation keyboard prefilled
			// with its id.
			for(int i=0;i<10;i++)
			{
				GUI.Label(new Rect(dif, startPos+dif+(i*pos), w2, h1), Data.label[27,Data.language]+" "+(i+1)+":", styleTab2);
				if(GUI.Button(new Rect(2*dif+w2, startPos+dif+(i*pos), w2, h1), Data.friendsList[i], styleInput))
				{
					keyboard = TouchScreenKeyboard.Open(Data.friendsList[i], TouchScreenKeyboardType.NumbersAndPunctuation);
					curInput=i;
				}


			}
			// While the keyboard is open each change to its text is copied into the slot and saved
			// at once.
			if(keyboard != null && keyboard.active==true && Data.friendsList[curInput]!=keyboard.text)
			{
				Data.friendsList[curInput]=keyboard.text;
				SetFriendsData();
			}
			if(GUI.Button(new Rect(dif, startPos+h-pos, w1,h1), Data.label[0,Data.language], styleBtn1))
			{
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.options;
			}
		}
		else if(menuState==MenuState.game)
		{
			// Back stops the game component and drops any running round.
			if(GUI.Button(new Rect(dif, startPos+dif, w2, h1), Data.label[8,Data.language], styleBtn1))
			{
				los=false;
				showWin=false;
				gameScript.StopGame();
				startPosCnt=(startPosSlide.Length-1);
				menuState=MenuState.menu;
			}
			if(hsLoadIndex==-1)
			{
				// Asking for highscores stops the round, refreshes the shown bests and requests
				// this level's list.
				if(GUI.Button(new Rect((2*dif)+w2, startPos+dif, w2, h1), "Highscore", styleBtn1))
				{
					gameScript.StopGame();
					lastMenuState=MenuState.game;
					hsLoadIndex=0;
					los=false;
					SetDisplay();
					GetScore(level);
				}
			}
			else if(hsLoadIndex==-2)
			{
				GUI.Label(new Rect((2*dif)+w2, startPos+dif, w2, h1), Data.label[51, Data.language], styleTab1);
			}
			else if(hsLoadIndex==-3)
			{
				GUI.Label(new Rect((2*dif)+w2, startPos+dif, w2, h1), Data.label[57, Data.language], styleTab1);
			}
			else
			{
				myStyle.normal.background=txtGui[13+hsLoadIndex];
				GUI.Label(new Rect((2*dif)+w2, startPos+dif, w2, h1), string.Empty, myStyle);
			}
			// During a round the button shows label 18 and aborts: the time returns to 0 and the
			// start dialog slides in again; otherwise it starts a round.
			string but="";
			if(los==true)
			{
				but=Data.label[18,Data.language];
			}
			else
			{
				but="Start";
			}
			if(GUI.Button(new Rect(dif, startPos+dif+(1*pos), w1,h1), but, styleBtn1))
			{
				if(los==true)
				{
					los=false;
					showWin=true;
					winState=WinMode.start;
					startPosWinCnt=(startPosSlide.Length-1);
					Data.punkte[gameID,level,5]=0;
					gameScript.StopGame();
				}
				else
				{
					StartClick();
				}
			}
			// gameID 5 splits the row into 45%, 10% and 45% of the width minus four margins to fit
			// spezial; other games use two halves. Bests read "lap [all-time]".
			if(gameID==5)
			{
				float wx=w-(4*dif);
				GUI.Label(new Rect(dif, startPos+dif+(2*pos), wx*0.45f, h1), Data.DisplayTime(Data.punkte[gameID,level,5]), styleTab2);
				GUI.Label(new Rect((2*dif)+wx*0.45f, startPos+dif+(2*pos), wx*0.1f, h1), spezial, styleTab2);
				GUI.Label(new Rect((3*dif)+wx*0.55f, startPos+dif+(2*pos), wx*0.45f, h1), Data.DisplayTime(bestScore1)+"  ["+Data.DisplayTime(bestScore4)+"]", styleTab2);
			}
			else
			{
				GUI.Label(new Rect(dif, startPos+dif+(2*pos), w2, h1), Data.DisplayTime(Data.punkte[gameID,level,5]), styleTab2);
				GUI.Label(new Rect((2*dif)+w2, startPos+dif+(2*pos), w2, h1),Data.DisplayTime(bestScore1)+"  ["+Data.DisplayTime(bestScore4)+"]", styleTab2);
			}
			if(showWin==true)
			{
				// Uses the animated dialog position, so the window slides in whenever
				// startPosWinCnt is reset.
				float y=startPosWin;
				styleImage.normal.background=txtGui[7];
				GUI.Label(new Rect( w*0.1f, y, w*0.8f, w*0.75f), string.Empty, styleImage);
				if(winState==WinMode.start)
				{
					styleImage.normal.background=txtGui[8];
					if(GUI.Button(new Rect( w*0.35f, y+w*0.02f, w*0.3f ,w*0.3f), string.Empty, styleImage))
					{
						StartClick();
					}
					GUI.Label(new Rect(w/4, y+w*0.33f, w/2 ,h1), Data.label[34,Data.language], styleTab1);
					if(GUI.Button(new Rect(w/4, y+w*0.33f+(1*pos), w/2 ,h1), "Start", styleBtn1))
					{
						StartClick();
					}
				}
				else if(winState==WinMode.ready)
				{
					styleImage.normal.background=txtGui[9];
					if(GUI.Button(new Rect( w*0.35f, y+w*0.02f, w*0.3f ,w*0.3f), string.Empty, styleImage))
					{
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
					}
					GUI.Label(new Rect(w/4, y+w*0.33f, w/2 ,h1), scoreDif, styleTab1);
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(1*pos), w/2 ,h1), Data.label[35,Data.language], styleBtn1))
					{
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
					}
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(2*pos), w/2 ,h1), Data.label[53,Data.language], styleBtn1))
					{
						showWin=false;
					}
				}
				else if(winState==WinMode.next)
				{
					// Icon txtGui[12] when the finished time is below the stored all-time best,
					// txtGui[10] otherwise.
					if(Data.punkte[gameID,level,5]<Data.punkte[gameID,level,4])
					{
						styleImage.normal.background=txtGui[12];
					}
					else
					{
						styleImage.normal.background=txtGui[10];
					}
					if(GUI.Button(new Rect( w*0.35f, y+w*0.02f, w*0.3f ,w*0.3f), string.Empty, styleImage))
					{
						menuState=MenuState.menu;
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
					}
					GUI.Label(new Rect(w/4, y+w*0.33f, w/2 ,h1), scoreDif, styleTab1);
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(1*pos), w/2 , h1), "Menu", styleBtn1))
					{
						menuState=MenuState.menu;
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
					}
					
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(2*pos), w/2 ,h1), Data.label[53,Data.language], styleBtn1))
					{
						// Refreshes the shown bests to the new values before closing the dialog.
						SetDisplay();

						showWin=false;
					}
				}
				else if(winState==WinMode.best)
				{
					styleImage.normal.background=txtGui[12];

					if(GUI.Button(new Rect( w*0.35f, y+w*0.02f, w*0.3f ,w*0.3f), string.Empty, styleImage))
					{
						menuState=MenuState.menu;
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
					}
					GUI.Label(new Rect(w/4, y+w*0.33f, w/2 ,h1), scoreDif, styleTab1);
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(1*pos), w/2 , h1), "Menu", styleBtn1))
					{
						menuState=MenuState.menu;
						winState=WinMode.start;
						startPosCnt=(startPosSlide.Length-1);
						startPosWinCnt=(startPosSlide.Length-1);
						
					}
					if(GUI.Button(new Rect(w/4,y+w*0.33f+(2*pos), w/2 ,h1), Data.label[53,Data.language], styleBtn1))
					{
						SetDisplay();

						showWin=false;
					}
				}
			}
		}
	}
	//--------------------------------------------------------------//
	// 	SetDisplay()                                                //
	//--------------------------------------------------------------//
	private void SetDisplay()
	{
		// Takes the level's lap best and all-time best for display and for the difference in
		// SetGameState.
		bestScore1=Data.punkte[gameID,level,1];
		bestScore4=Data.punkte[gameID,level,4];
	}
	//--------------------------------------------------------------//
	// 	StartClick()                                                //
	//--------------------------------------------------------------//
	private void StartClick()
	{
		// Resets the round and starts the game component; column 5 is zeroed before StartTimer
		// because StartTimer reads it into curTime.
		gameMode=1;
		timer=0.0f;
		los=true;
		showWin=false;
		curTime=0;
		bestScore1=Data.punkte[gameID,level,1];
		bestScore4=Data.punkte[gameID,level,4];
		gameScript.StartGame();
		// For gameID 10 the time is zeroed but StartTimer is not called.
		if(gameID==10)
		{
			Data.punkte[gameID,level,5]=0;
		}
		else
		{
			Data.punkte[gameID,level,5]=0;
			StartTimer();
		}
		startPosCnt=(startPosSlide.Length-1);
	}
	//--------------------------------------------------------------//
	// 	NewLap()                                                    //
	//--------------------------------------------------------------//
	public void NewLap()
	{
		// Locks every level except the first and increments the lap; the lap bests in column 1 are
		// kept.
		for(int i=0;i<6;i++)
		{
			Data.punkte[gameID,i,0]=0;
		}
		Data.punkte[gameID,0,0]=1;
		Data.lap[gameID]+=1;
		Data.newLap[gameID]=false;
		SetScoreData();
	}
	//--------------------------------------------------------------//
	// 	RestartGame()                                               //
	//--------------------------------------------------------------//
	public void RestartGame()
	{
		// Full reset: every level but the first is locked, lap bests are reloaded from column 3,
		// pending-upload flags cleared and the lap counter set to 0; all-time bests in column 4
		// stay.
		for(int i=0;i<6;i++)
		{
			Data.punkte[gameID,i,0]=0;
			Data.punkte[gameID,i,1]=Data.punkte[gameID,i,3];
			Data.punkte[gameID,i,2]=0;
		}
		Data.punkte[gameID,0,0]=1;
		Data.lap[gameID]=0;
		Data.newLap[gameID]=false;
		SetScoreData();
	}
	//--------------------------------------------------------------//
	// 	SetGameState()                                              //
	//--------------------------------------------------------------//
	public void SetGameState(int para)
	{
		// Codes from the game component: 0 pause, 1 resume, 2 finished, 3 stop, 4 error; each
		// shows the dialog.
		if(para==0)
		{
			los=false;
			showWin=true;
		}
		else if(para==1)
		{
			// Resuming calls StartTimer, which loads the paused time from column 5; e.g. 12000 ms
			// paused plus 3.5 s running reads 15500.
			StartTimer();
			los=true;
			showWin=true;
		}
		else if(para==2)
		{
			los=false;
			showWin=true;
			winState=WinMode.ready;
			
			string sign=string.Empty;
			int diff=0;


			// Uses the snapshot because column 1 is overwritten below when the round beats it.
			diff=bestScore1-Data.punkte[gameID,level,5];

			// A new lap best unlocks the next level, or after the last level (5) marks a new lap
			// as available.
			if(Data.punkte[gameID,level,5]<Data.punkte[gameID,level,1])
			{
				if(level==5)
				{
					Data.newLap[gameID]=true;
				}
				else
				{
					Data.punkte[gameID,level+1,0]=1;
				}
				Data.punkte[gameID,level,1]=Data.punkte[gameID,level,5];
				// Column 2 marks a score not yet accepted by the server; WaitForRequestSetScore
				// clears it.
				Data.punkte[gameID,level,2]=1;
				if(Data.punkte[gameID,level,5]<Data.punkte[gameID,level,4])
				{
					// A new all-time best recomputes the difference against the old all-time
					// snapshot; e.g. all-time 58000 and a 55000 finish give 3000.
					diff=bestScore4-Data.punkte[gameID,level,5];
					Data.punkte[gameID,level,4]=Data.punkte[gameID,level,5];
					winState=WinMode.best;
				}
				else
				{
					winState=WinMode.next;
				}
				// Saves locally before uploading, so the new best is kept even if the post fails.
				SetScoreData();

				SetScore(level,Data.punkte[gameID,level,1]);
				if(Data.vibra==true)
				{
					Handheld.Vibrate();
				}
			}
			gameMode=0;
			// Faster gives "-", slower "+", equal no sign; e.g. snapshot 60000 and finish 55000
			// give "-" plus 5000 formatted.
			if(diff>0)
			{
				sign="-";
			}
			else if(diff<0)
			{
				sign="+";
			}
			scoreDif=sign+Data.DisplayTime(Mathf.Abs(diff));
			Debug.Log("winState:"+winState);
			// Effect 3 for a new all-time best, 2 for a new lap best, 1 otherwise.
			if(winState==WinMode.best)
			{
				if(Data.sound==true)
				{
					sndManager.PlayFx(3);
				}
			}
			else if(winState==WinMode.next)
			{
				if(Data.sound==true)
				{
					sndManager.PlayFx(2);
				}
			}
			else
			{
				if(Data.sound==true)
				{
					sndManager.PlayFx(1);
				}
			}
			startPosWinCnt=(startPosSlide.Length-1);
		}
		else if(para==3)
		{
			// Stop leaves winState as it was; error sets WinMode.error.
			los=false;
			showWin=true;
			gameMode=0;
		}
		else if(para==4)
		{
			los=false;
			showWin=true;
			gameMode=0;
			winState=WinMode.error;
		}
	}
	//--------------------------------------------------------------//
	// 	GetScoreData()                                              //
	//--------------------------------------------------------------//
	private void GetScoreData()
	{
		// Stored as six '#'-terminated groups of five '|'-separated ints, columns 0 to 4, e.g.
		// "1|60000|0|0|50000#"; empty fields keep the current value and int.Parse throws on
		// non-numeric text.
		string st=string.Empty;
		if(PlayerPrefs.HasKey("ScoreData"+gameID))
		{
			st=PlayerPrefs.GetString("ScoreData"+gameID);
			if(st!=string.Empty)
			{
				string[] split=st.Split('#');
				for(int i =0;i<6;i++)
				{
					if(split[i]!=string.Empty)
					{
						string[] split2 =split[i].Split('|');
						for(int i1=0;i1<split2.Length;i1++)
						{
							if(split2[i1]!=string.Empty)
							{
								Data.punkte[gameID,i,i1]=int.Parse(split2[i1]);
							}
						}
					}
				}
			}
		}
		st=string.Empty;
		// One key shared by all six games: six 0/1 new-lap flags, then six lap counts, read only
		// when at least 12 fields exist.
		if(PlayerPrefs.HasKey("NewLap"))
		{
			st=PlayerPrefs.GetString("NewLap");
			string[] split=st.Split('|');
			if(split.Length>11)
			{
				for(int i =0;i<6;i++)
				{
					if(split[i]=="1")
					{
						Data.newLap[i]=true;
					}
					else
					{
						Data.newLap[i]=false;
					}
					Data.lap[i]=int.Parse(split[6+i]);
				}
			}
		}
	}
	//--------------------------------------------------------------//
	// 	SetScoreData()                                              //
	//--------------------------------------------------------------//
	private void SetScoreData()
	{
		// Writes this game's six rows, then rewrites the shared new-lap string from Data for all
		// six games.
		string st=string.Empty;
		for(int i =0;i<6;i++)
		{
			st=st+Data.punkte[gameID,i,0]+"|";
			st=st+Data.punkte[gameID,i,1]+"|";
			st=st+Data.punkte[gameID,i,2]+"|";
			st=st+Data.punkte[gameID,i,3]+"|";
			st=st+Data.punkte[gameID,i,4]+"#";
		}
		PlayerPrefs.SetString("ScoreData"+gameID, st);
		st=string.Empty;
		for(int i =0;i<6;i++)
		{
			if(Data.newLap[i]==true)
			{
				st+="1|";
			}
			else
			{
				st+="0|";
			}
		}
		for(int i =0;i<6;i++)
		{
			st=st+Data.lap[i]+"|";
		}
		PlayerPrefs.SetString("NewLap", st);
	}
	//--------------------------------------------------------------//
	// 	GetFriendsData()                                            //
	//--------------------------------------------------------------//
	private void GetFriendsData()
	{
		// Copies as many '|'-separated entries as are stored; with nothing stored, slot 0 is
		// seeded with the user's own id.
		string st=string.Empty;
		if(PlayerPrefs.HasKey("FriendsData"))
		{
			st=PlayerPrefs.GetString("FriendsData");
			if(st!=string.Empty)
			{
				string[] split=st.Split('|');
				for(int i =0;i<split.Length;i++)
				{
					Data.friendsList[i]=split[i];
				}
			}
		}
		if(st==string.Empty)
		{
			Data.friendsList[0]=Data.userID;
		}
	}
	//--------------------------------------------------------------//
	// 	SetFriendsData()                                            //
	//--------------------------------------------------------------//
	private void SetFriendsData()
	{
		// Ten slots joined by '|' with no trailing separator, so empty slots stay as empty fields
		// and keep their positions on reload.
		string st=string.Empty;
		for(int i =0;i<10;i++)
		{
			st+=Data.friendsList[i];
			if(i<9)
			{
				st+="|";
			}
		}
		PlayerPrefs.SetString("FriendsData", st);
	}
	//--------------------------------------------------------------//
	// 	GetEnvData()                                                //
	//--------------------------------------------------------------//
	private void GetEnvData()
	{
		// Format sound|music|vibra followed by seven song ids, each 1 or 0 for the flags; song ids
		// are read only when more than four fields exist, and with nothing stored all three flags
		// default to on.
		string st=string.Empty;
		if(PlayerPrefs.HasKey("EnvData"))
		{
			st=PlayerPrefs.GetString("EnvData");
			if(st!=string.Empty)
			{
				string[] split=st.Split('|');
				if(split[0]=="1")
				{
					Data.sound=true;
				}
				else
				{
					Data.sound=false;
				}
				if(split[1]=="1")
				{
					Data.music=true;
					if(proVersion==false)
					{
						sndManager.PlayMusic(Data.songID[gameID]);
					}
				}
				else
				{
					Data.music=false;
				}
				if(split[2]=="1")
				{
					Data.vibra=true;
				}
				else
				{
					Data.vibra=false;
				}
				if(split.Length>4)
				{
					for(int i =0;i<7;i++)
					{
						Data.songID[i]=int.Parse(split[3+i]);
					}
				}
			}
		}
		if(st==string.Empty)
		{
			Data.sound=true;
			Data.music=true;
			Data.vibra=true;
		}
	}
	//--------------------------------------------------------------//
	// 	SetEnvData()                                                //
	//--------------------------------------------------------------//
	private void SetEnvData()
	{
		// Writes three flags and seven song ids, each followed by '|', in the order GetEnvData
		// reads them.
		string st=string.Empty;
		if(Data.sound==true)
		{
			st+="1|";
		}
		else
		{
			st+="0|";
		}
		if(Data.music==true)
		{
			st+="1|";
		}
		else
		{
			st+="0|";
		}
		if(Data.vibra==true)
		{
			st+="1|";
		}
		else
		{
			st+="0|";
		}
		for(int i=0;i<7;i++)
		{
			st=st+Data.songID[i]+"|";
		}
		PlayerPrefs.SetString("EnvData", st);
	}
	//--------------------------------------------------------------//
	// 	StartTimer()                                                //
	//--------------------------------------------------------------//
	public void StartTimer()
	{
		// startTime is in seconds since the scene loaded; curTime carries the milliseconds already
		// counted.
		startTime = Time.timeSinceLevelLoad;
		curTime=Data.punkte[gameID,level,5];
	}
	//--------------------------------------------------------------//
	// 	GetTime()                                                   //
	//--------------------------------------------------------------//
	public int GetTime()
	{
		
		// Elapsed seconds become milliseconds and are added to the carried time; e.g. curTime
		// 12000 and 3.5 s elapsed give 15500.
		return curTime+(int)((Time.timeSinceLevelLoad - startTime)*1000);
	}
	//--------------------------------------------------------------//
	// 	ShareText()                                                 //
	//--------------------------------------------------------------//
	public void ShareText(string text)
	{
		// The subject string becomes the share chooser's title.
		MenuGame.NativeShare share=new MenuGame.NativeShare();
		share.Share(text,"imagePath","url","subject");
	}
	//--------------------------------------------------------------//
	// 	GetUserData()                                               //
	//--------------------------------------------------------------//
	public void GetUserData()
	{
		// A stored "deviceID|userID" pair is reused; otherwise the device id is sent with function
		// 4 to register, and WaitForUserData stores the returned user id.
		bool newUser=true;
		string st=string.Empty;
		if(PlayerPrefs.HasKey("userData"))
		{
			st=PlayerPrefs.GetString("userData");
			if(st!=string.Empty)
			{
				string[] split=st.Split('|');
				Data.deviceID=split[0];
				Data.userID=split[1];
				newUser=false;
			}
		}
		if(newUser==true)
		{
			Data.deviceID = SystemInfo.deviceUniqueIdentifier;
			form = new WWWForm();
			// Runs from Start, where level is still 0, so the first level's game id is sent.
			form.AddField("gameid", Data.gID[gameID,level]);
			form.AddField("deviceid", Data.deviceID);
			form.AddField("fx","4");
			Data.SetProof();
			form.AddField("score",0);
			int sum=Data.proofSum;
			form.AddField("data",Data.proofString+sum.ToString());
			www = new WWW(url,form);
			StartCoroutine(WaitForUserData());
		}
	}
	//--------------------------------------------------------------//
	// 	SetScore()                                                  //
	//--------------------------------------------------------------//
	public void SetScore(int level, int score)
	{
		// Function 1 uploads a time; the data field appends proofSum plus the score to
		// proofString, and the version is sent prefixed with "a.".
		Data.SetProof();
		form = new WWWForm();
		form.AddField("gameid", Data.gID[gameID,level]);
		form.AddField("deviceid", Data.deviceID);
		form.AddField("userid", Data.userID);
		form.AddField("fx","1");
		form.AddField("typ","0");
		form.AddField("score",score);
		int sum=Data.proofSum+score;
		form.AddField("data",Data.proofString+sum.ToString());
		form.AddField("v","a."+Data.version);
		www = new WWW(url,form);
		// The request and level are passed in, so a later post that replaces the www field does
		// not change what this coroutine checks.
		StartCoroutine(WaitForRequestSetScore(www, level));
	}
	//--------------------------------------------------------------//
	// 	WaitForRequestSetScore()                                    //
	//--------------------------------------------------------------//
	public IEnumerator WaitForRequestSetScore(WWW www, int level)
	{
		// Success clears the level's pending-upload flag and saves; on failure the flag stays set.
		yield return www;
		if (www.error == null)
		{
				Debug.Log("WWW Ok! - SetScore: "+www.text);
				Data.punkte[gameID,level,2]=0;
				SetScoreData();
		}
	}
	//--------------------------------------------------------------//
	// 	WaitForUserData()                                           //
	//--------------------------------------------------------------//
	public IEnumerator WaitForUserData()
	{
		// Reads the shared www field; the reply's first '#' field is the new user id, stored
		// together with the device id and copied into friends slot 0 when that slot is empty.
		yield return www;
		if (www.error == null)
		{
			Debug.Log("WWW Ok! - result: "+www.text);
			if(www.text!=string.Empty)
			{
				string[] buffer = www.text.Split('#');
				if(buffer[0]!=string.Empty)
				{
					Data.userID=buffer[0];
					string temp=Data.deviceID+"|"+buffer[0];
					Debug.Log("ret deviceID: "+temp);
					PlayerPrefs.SetString("userData", temp);
					if(Data.friendsList[0]==string.Empty)
					{
						Data.friendsList[0]=Data.userID;
						SetFriendsData();
					}
				}
			}
		}
	}
	//--------------------------------------------------------------//
	// 	GetScore()                                                  //
	//--------------------------------------------------------------//
	public void GetScore(int level)
	{
		// Function 2 requests rankings; the score sent is column 3 only for levels below 6 whose
		// column 3 is below column 4, otherwise 0.
		getSum=level;
		scrollArray[0].pos.y=0;
		Data.SetProof();
		form = new WWWForm();
		form.AddField("gameid", Data.gID[gameID,level]);
		form.AddField("deviceid", Data.deviceID);
		form.AddField("userid", Data.userID);
		form.AddField("fx","2");
		form.AddField("typ","0");
		int sc=0;
		if(level<6)
		{
			if(Data.punkte[gameID,level,3]<Data.punkte[gameID,level,4])
			{
				sc=Data.punkte[gameID,level,3];
			}
		}
		form.AddField("score",sc);

		int sum=Data.proofSum+sc;
		form.AddField("data",Data.proofString+sum.ToString());
		// Non-empty friend ids joined by commas with any trailing comma removed; e.g. slots "12",
		// "", "34" and the rest empty give "12,34".
		string plist="";
		for(int i=0;i<10;i++)
		{
			if(Data.friendsList[i]!=string.Empty)
			{
				plist+=Data.friendsList[i];
				if(i<9)
				{
					plist+=",";
				}
			}
		}
		if(plist.Length>0 && plist.EndsWith(","))
		{
			plist=plist.Substring(0,(plist.Length-1));
		}
		form.AddField("plist",plist);
		www = new WWW(url,form);
		// Allows the reply to open the list; the back key clears it.
		Data.hsActive=true;
		StartCoroutine(WaitForRequest());
	}
	//--------------------------------------------------------------//
	// 	WaitForRequest()                                            //
	//--------------------------------------------------------------//
	public IEnumerator WaitForRequest()
	{
		// The reply has '~'-separated sections: top list, friends list, the player's rank and the
		// best time, the lists holding '#'-terminated "time|id|name" rows.
		yield return www;
		if (www.error == null)
		{
			Debug.Log("WWW result: "+www.text);
			if(www.text!=string.Empty)
			{
				Data.rang=-1;
				Data.rangFriends=-1;
				
				string[] buffer1 = www.text.Split('~');
				// An empty first section is a server error; the next two sections, when present,
				// replace message label 57 for languages 0 and 1.
				if(buffer1[0]==string.Empty)
				{
					hsLoadIndex=-3;
					if(buffer1.Length>1 && buffer1[1]!=string.Empty)
					{
						Data.label[57, 0]=buffer1[1];
					}
					if(buffer1.Length>2 && buffer1[2]!=string.Empty)
					{
						Data.label[57, 1]=buffer1[2];
					}
					Debug.Log("db fehler:"+(buffer1.Length>1 ? buffer1[1] : string.Empty));
				}
				else
				{
					string[] buffer2 = buffer1[0].Split('#');
					// Fresh arrays drop rows from earlier replies; each row stores the formatted
					// time and "name id".
					Data.score100=new string[100,3];
					{
						// Stops before the segment after the last '#' and at 100 rows, skipping
						// rows with fewer than three fields; the row holding the user's id sets
						// the rank to its position plus one.
						for(int a = 0; a < (buffer2.Length-1) && a < Data.score100.GetLength(0); a++)
						{
							string[] buffer3= buffer2[a].Split('|');
							if(buffer3.Length<3)
							{
								continue;
							}
							
							Data.score100[a,1]=Data.DisplayTime(int.Parse(buffer3[0]));
							Data.score100[a,0]=buffer3[2]+" "+buffer3[1];

							if(buffer3[1]==Data.userID)
							{
								Data.rang=(a+1);
							}
						}
					}
					if(buffer1.Length>1 && buffer1[1]!=string.Empty)
					{
						string[] buffer3 = buffer1[1].Split('#');
						Data.scoreFriends=new string[10,3];
						// Same parsing for up to ten friends rows.
						for(int a = 0; a < (buffer3.Length-1) && a < Data.scoreFriends.GetLength(0); a++)
						{
							string[] buffer4= buffer3[a].Split('|');
							if(buffer4.Length<3)
							{
								continue;
							}
							Data.scoreFriends[a,1]=Data.DisplayTime(int.Parse(buffer4[0]));
							Data.scoreFriends[a,0]=buffer4[2]+" "+buffer4[1];
							if(buffer4[1]==Data.userID)
							{
								Data.rangFriends=(a+1);
							}
						}
					}
					// The server's rank is used only when the user was not found in the top list.
					if(buffer1.Length>2 && buffer1[2]!=string.Empty && Data.rang==-1)
					{
						Data.rang=int.Parse(buffer1[2]);
					}
					if(buffer1.Length>3 && buffer1[3]!=string.Empty)
					{
						int temp=int.Parse(buffer1[3]);
						Data.bestTime=Data.DisplayTime(temp);
						// For the overall request the best time goes to punkte[6,gameID,4] when
						// lower or unset; otherwise the selected level's column 4 is updated,
						// shown and saved under the same rule.
						if(getSum==6)
						{
							if(Data.punkte[6,gameID,4]==0 || temp<Data.punkte[6,gameID,4])
							{
								Data.punkte[6,gameID,4]=temp;
							}
						}
						else
						{
							if(Data.punkte[gameID,level,4]==0 || temp<Data.punkte[gameID,level,4])
							{
								Data.punkte[gameID,level,4]=temp;
								SetDisplay();
								SetScoreData();
							}
						}
					}
					else
					{
						Data.bestTime="-";
					}
					// Back to idle; the list opens only while hsActive is still set.
					hsLoadIndex=-1;

					if(Data.hsActive==true)
					{
						startPosCnt=(startPosSlide.Length-1);
						menuState=MenuState.score100;
					}
				}
			}
		}
		else
		{
			// A failed request shows label 51 in the highscore slot until the screen is left.
			hsLoadIndex=-2;
			Debug.Log("WWW Error: "+www.error);
		}
	}
}
