/*
 * Runs a ten-round reaction game. Each round shows an object whose shape and color come from
 * shuffled stacks, and a clicked BrickBrain's type is checked in Action against either the color
 * or the shape value. Which one is checked depends on mode, and in modes 3 and 6 on a per-round
 * stack. StartGame resets and starts a pause, and Update counts the pause down and then calls
 * SetObject. A right answer in round ten or any wrong answer clears action and reports a state to
 * MenuGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameBrain : GameTemplate 
{
	public enum Gap
	{
		Free,
		Border,
		Corner
	}
	
	public int					gameID;
	public int					mode;
	public GameObject			obj;
	public GameObject			blase;
	public GameObject			cat;
	public GameObject			eyes;
	public GameObject			pfoten;
	
	public GameObject	input2;
	public GameObject	input3;
	
	public Texture2D[]			texBlase;
	public Texture2D[]			texCat;
	public Texture2D[]			texEyes;
	
	private int					cntEyes;
	private float				blinker = 0;
	private float				blinkerPause;
	
	public string				anzeige = "Farbe";
		
	public int					counter = 0;
	
	public float				smooth = 1.0f;
	/// <summary>
	/// Per-round stacks indexed by counter 0 to 9. Reset refills and shuffles them.
	/// </summary>
	private int[]				stackColor = new int[10];
	private int[]				stackShape = new int[10];
	private int[]				stackMode = new int[10];
	private float[]				startPos = new float[100];
	
	public float				offset;
	public GameObject			prefab;
		
	public GameObject			bg;
	public GameObject			quad;
	
	public Gap					gap;
	
	private GameObject			curBrick;
		
	private int					startEmpty_x;
	private int					startEmpty_y;
	
	private Vector3				camTarget;
	public bool					action;
	public bool					active = false;
	public float				timer = 0;
	private float				pause = 0;
	private GameObject[]		gos = new GameObject[30];
	private List<int>			brickOk = new List<int>();
	
	private Renderer			rend;
	private List<List<int>>		feld = new List<List<int>>();
	// Use this for initialization
	void Start () 
	{
		rend = bg.GetComponent<Renderer>();

		if ( mode == 1 || mode == 4 )
		{
			anzeige = "Farbe";
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[1];
		}
		else if ( mode == 2 || mode == 5 )
		{
			anzeige = "Form";
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[2];
		}
		else
		{
			anzeige = "";
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[0];
		}
		
		obj.GetComponent<Renderer>().enabled = false;
		cat.GetComponent<Renderer>().material.mainTexture = texCat[0];
	}
	public override	void	Show( bool para )
	{	
		Debug.Log("Show:"+para);
		obj.GetComponent<Renderer>().enabled = para;
	}
		
	public override	void	StartInit(int para,float startPos2)
	{
		Camera.main.orthographicSize = 2.98f;
		// mode is one-based: para 0 gives mode 1. SetInput and Reset read it afterwards.
		mode = para+1;
		
		SetInput(true);
		
		obj.GetComponent<Renderer>().enabled = false;
		cat.GetComponent<Renderer>().material.mainTexture = texCat[0];
		
		// Sizes the background quad to fill the orthographic view. Height is twice
		// orthographicSize, 5.96 units, and width follows the screen aspect ratio.
		float height = Camera.main.orthographicSize * 2.0f;
		float width = height * Screen.width / Screen.height;
		quad.transform.localScale = new Vector3(width, height,1);
		
		Reset();
	}
	public override	void	StopGame()
	{
	}
	
	public void Action( int type )
	{
		bool	erfolg = false;
		Debug.Log("type = "+type);
		
		// Modes 1 and 4 always check color and modes 2 and 5 always check shape. Modes 3 and 6
		// fall through to anzeige, which SetObject sets from stackMode each round.
		if ( mode == 1 || mode == 4 )
		{
			if( type == stackColor[counter] )
			{
				erfolg = true;
			}
		}
		else if ( mode == 2 || mode == 5 )
		{
			if( type == stackShape[counter] )
			{
				erfolg = true;
			}
		}
		else if ( anzeige == "Farbe" )
		{
			if( type == stackColor[counter] )
			{
				erfolg = true;
			}
		}
		else
		{
			if( type == stackShape[counter] )
			{
				erfolg = true;
			}
		}
		
		if ( erfolg == true )
		{
			// counter 9 is the tenth object, so ten correct clicks in a row win. An earlier hit
			// advances counter and starts the one-second pause before the next object.
			if ( counter == 9 )
			{
				rend.material.color = Color.green;
				action = false;
				obj.GetComponent<Renderer>().enabled = false;
				blase.GetComponent<Renderer>().material.mainTexture = texBlase[3];
				cat.GetComponent<Renderer>().material.mainTexture = texCat[2];
				pfoten.GetComponent<Renderer>().enabled = false;
				GetComponent<MenuGame>().SetGameState(2);
			}
			else
			{
				counter++;
				SetPause();
			}
		}
		else
		{
			// Any wrong click ends the game at once. Clearing action stops Update from showing
			// more objects.
			rend.material.color = Color.red;
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[4];
			cat.GetComponent<Renderer>().material.mainTexture = texCat[1];
			GetComponent<MenuGame>().SetGameState(4);
			action = false;
			active = false;
		}
	}
	
	/// <summary>
	/// Hides the object, and in modes 3 and 6 also the bubble, so the next rule is unseen until
	/// SetObject runs. That happens once Update has run pause down from one second.
	/// </summary>
	void SetPause()
	{
		active = false;
		GetComponent<MenuGame>().SetGameState(0);
		pause = 1.0f;
		obj.GetComponent<Renderer>().enabled = false;
		
		if ( mode == 3 ||  mode == 6 )
		{
			anzeige = "";
			blase.GetComponent<Renderer>().enabled = false;
		}
	}
	void SetObject()
	{
		active = true;
		GetComponent<MenuGame>().SetGameState(1);
		// Horizontal texture offset: shape steps by 1/3 and color by 1/9. For example, shape 2 and
		// color 1 give 0.667 + 0.111 = 0.778.
		offset = stackShape[counter] * (1.0f/3.0f) + stackColor[counter] * (1.0f/9.0f);
		obj.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(offset,0));
		obj.GetComponent<Renderer>().enabled = true;
		
		if ( mode == 3 ||  mode == 6 )
		{
			if ( stackMode[counter] == 0 )
			{
				blase.GetComponent<Renderer>().material.mainTexture = texBlase[1];
				anzeige = "Farbe";
			}
			else
			{
				blase.GetComponent<Renderer>().material.mainTexture = texBlase[2];
				anzeige = "Form";
			}
		}
		blase.GetComponent<Renderer>().enabled = true;
	}
	// Update is called once per frame
	void Update () 
	{	
		if ( action )
		{
			// timer runs only while an object is shown, and pause counts down only between
			// objects. SetObject sets active again, which ends the pause.
			if ( active )
			{
				timer += Time.deltaTime;
			}
			else
			{
				if ( pause > 0 )
				{
					pause -= Time.deltaTime;
				}
				else
				{
					SetObject();
				}
			};
		}
		
		// Blink cycle: after a random wait, the eye texture steps through eight frames at one
		// every 0.05 seconds. Then a new wait of 1 to 4 whole seconds is drawn, because the int
		// overload of Random.Range excludes the maximum.
		blinkerPause -= Time.deltaTime;
		if ( blinkerPause < 0 )
		{
			blinker -= Time.deltaTime;
			if (blinker < 0)
			{	
				blinker = 0.05f;
				cntEyes++;
				if ( cntEyes > 7 )
				{
					cntEyes = 0;
					blinkerPause = Random.Range(1,5);
				}
				eyes.GetComponent<Renderer>().material.mainTexture = texEyes[cntEyes];		
			}
		}
	}
	public override void	StartGame ()
	{
		timer = 0;
		action = true;
		SetInput(true);
		Reset();
		// SetPause clears active, so the first object appears after one second.
		SetPause();
	}
	public void	SetInput( bool para)
	{
		if ( para )
		{
			// input2 is shown for modes 1 to 3 and input3 for modes 4 to 6, matching the stacks
			// Reset fills with values 0 to 1 or 0 to 2.
			if ( mode < 4 )
			{
				input2.SetActive(true);
				input3.SetActive(false);
			}
			else
			{
				input2.SetActive(false);
				input3.SetActive(true);
			}
		}
		else
		{
			input2.SetActive(false);
			input3.SetActive(false);
		}
	}
		
	void Reset()
	{	
		cat.GetComponent<Renderer>().material.mainTexture = texCat[0];
		pfoten.GetComponent<Renderer>().enabled = true;

		if ( mode == 1 || mode == 4 )
		{
			anzeige = "Farbe";
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[1];
		}
		else if ( mode == 2 || mode == 5 )
		{
			anzeige = "Form";
			blase.GetComponent<Renderer>().material.mainTexture = texBlase[2];
		}
		else
		{
			anzeige = "";
			blase.GetComponent<Renderer>().enabled = false;
		}
	
		// Five rounds for anzeige "Farbe" (0) and five for "Form" (1) before shuffling.
		stackMode = new int[] 	{	0,0,0,0,0,
									1,1,1,1,1};
									
		// Ten entries per stack: two values five times each, or three values with 3, 3 and 4
		// copies.
		if ( mode < 4 )
		{
			stackColor = new int[] {	0,0,0,0,0,
										1,1,1,1,1};
			stackShape = new int[] {	0,0,0,0,0,
										1,1,1,1,1};
		}
		else
		{
			stackColor = new int[] 	{	0,0,0,
										1,1,1,
										2,2,2,2};
			
			stackShape = new int[] 	{	0,0,0,
										1,1,1,
										2,2,2,2};
		}
		Mischen();
		
		// Clears the red or green tint that Action set.
		rend.material.color = Color.white;
		counter = 0;
	}
	/// <summary>
	/// Shuffles each stack with 20 random swaps of indices 0 to 9. A swap may pick the same index
	/// twice. The stacks are shuffled independently, so shape, color and mode pair up differently
	/// each game.
	/// </summary>
	void	Mischen()
	{
		int		i=0;
		
		int z,x;
		int		v;
		
		for(;i<20;i++)
		{
			z = Random.Range(0,10);
			x = Random.Range(0,10);
			v = stackColor[z];
			stackColor[z] = stackColor[x];
			stackColor[x] =v;
		}
		
		i=0;
		for(;i<20;i++)
		{
			z = Random.Range(0,10);
			x = Random.Range(0,10);
			v = stackShape[z];
			stackShape[z] = stackShape[x];
			stackShape[x] =v;
		}
		
		i=0;
		for(;i<20;i++)
		{
			z = Random.Range(0,10);
			x = Random.Range(0,10);
			v = stackMode[z];
			stackMode[z] = stackMode[x];
			stackMode[x] =v;
		}
	}
}
