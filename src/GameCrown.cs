/*
 * Generates and checks a grid puzzle. SetField places pairs of a 1 and an orthogonally adjacent 2,
 * keeps 2s from touching even diagonally, and records the count of 2s per row and column.
 * CreateFeld builds header tiles showing those counts plus one BrickCrown per cell, textured
 * through SetMesh. Action toggles a clicked cell between 0 and 2 and calls Auswertung, which sends
 * MenuGame state 2 once every check passes. StartInit must run before StartGame, because it sets
 * level, grid size and tile size.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCrown : GameTemplate 
{
	private int					level;
	public GameObject			prefab;
	public GameObject			bg;
	private GameObject			curBrick;
	
	public BrickCrown			script;
	
	private int					gridX = 5;
	private int					gridY = 3;
	
	public bool					action;
	private float				dif;
	private float				w1;
	private GameObject[]		gos = new GameObject[200];	
	
	public float				xStart = -2;
	public float				yStart = -2;

	private int[]				stack = new int[]{1,2,3,4,5,6,7,8};
	private int[]				ySum = new int[10];
	private int[]				xSum = new int[10];
	
	/// <summary>
	/// One row per level: grid rows, grid columns and the number of pairs. For example, level 0 is
	/// 5 by 5 with 6 pairs.
	/// </summary>
	private int[,]				gridPara = new int[,]{{5,5,6},{6,6,8},{7,7,10},{8,8,13},{9,9,15},{10,10,16}};
	
	/// <summary>
	/// field is the player's board (1 given, 2 placed, 0 empty), and field2 holds the generated
	/// solution. Both are 10 by 10, the largest size in gridPara.
	/// </summary>
	private int[,]				field = new int[10,10];
	private int[,]				field2 = new int[10,10];
	// Use this for initialization
	void Start () 
	{
	}
	public override	void	Show( bool para )
	{	
	}
		
	public override	void	StartInit(int para,float startPos2)
	{
		level = para;
		gridY = gridPara[para,0];
		gridX = gridPara[para,1];
		
		float width = Screen.width;
		float height = Screen.height;
		dif = width * 0.015f;
		dif = 0;
		// Tile size in pixels, fitted to the height below startPos2 for gridY rows plus the header
		// row. With dif 0, a 1000-pixel screen, startPos2 200 and gridY 5, this gives 800/6, about
		// 133.3.
		w1 = (height - startPos2 - (gridY+1+1)*dif)/ (gridY+1);
		
		float w2 = (w1+dif)*(gridX+1)+dif;
		Debug.Log("xWidth = "+w2 + " <> "+width);
		// If gridX+1 tiles of that size exceed the screen width, the tile is fitted to the width
		// instead.
		if ( w2 > width )
		{
			w1 = (width - (gridX+1+1)*dif)/ (gridX+1);
		}
		// Converts pixels to world units at 100 per unit. This matches the camera below, whose
		// orthographicSize of Screen.height/200 spans Screen.height/100 units.
		w1 *= 0.01f;
		dif *= 0.01f;
		
		// Centres the grid. For example, 6 tiles of 1.333 span 8 units, so the first tile centre
		// sits at -4 + 0.667 = -3.333.
		xStart = -1 * ((w1+dif)*(gridX+1)/2.0f) + (w1+dif)/2.0f;
		yStart = -1 * ((w1+dif)*(gridY+1)/2.0f) + (w1+dif)/2.0f;
		
		// Shifts the grid up by half of startPos2 in world units.
		yStart += (startPos2/2.0f * 0.01f);
		
		float height2 = Screen.height/100.0f;
		Camera.main.orthographicSize = height2/2.0f;
		float height1 = Camera.main.orthographicSize * 2.0f;
		float width1 = height1 * Screen.width / Screen.height;
		bg.transform.localScale = new Vector3(width1, height1,1);
		Reset();
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	
	public override	void	StartGame ()
	{
		action = true;
		Reset();
	}
	
	public override	void	StopGame()
	{
		action = false;
	}
		
	void Reset()
	{	
		DeleteAll();
		SetField();
		CreateFeld();
	}
		
	public void		DeleteAll()
	{
		// MeshFilter.mesh gives each object its own mesh copy, which SetMesh edits. That copy is
		// destroyed separately because destroying the GameObject does not free it.
		for( int i=0;i<200;i++)
		{
			if ( gos[i] != null)
			{
				Destroy(gos[i].GetComponent<MeshFilter>().mesh);
				Destroy(gos[i]);
			};
		}		
	}
	
	void SetField()
	{
		bool	ok = false;
		for(int h=0;h<100;h++)
		{
		// Each outer try starts from an empty solution and makes up to 100 random placements,
		// stopping once gridPara[level,2] pairs succeed. If no try reaches that count, the last
		// partial layout is used.
		field2 = new int[10,10];
			int cnt = 0;
			for(int z=0;z<100;z++)
			{
				int a1 = Random.Range(0,gridX);
				int a2 = Random.Range(0,gridX);
				if ( SetGuard(a1,a2) )
				{
					cnt++;
					if ( cnt >= gridPara[level,2] )
					{
						ok = true;
						break;
					}
				}
			}
			if ( ok )
			{
				break;
			}
		}
		
		field = new int[10,10];
		ySum = new int[10];
		xSum = new int[10];
		// Copies only the 1s to the player board. The solution's 2s are counted per row into ySum
		// and per column into xSum.
		for(int y=0;y<gridX;y++)
		{
			for(int x=0;x<gridX;x++)
			{
				if ( field2[y,x] == 1 )
				{
					field[y,x] = 1;
				}
				if ( field2[y,x] == 2 )
				{
					ySum[y]++;
					xSum[x]++;
				}
			}
		}
	}
	
	/// <summary>
	/// Marks (y,x) as 1 for now, then collects the empty orthogonal neighbours with no 2 among
	/// their eight surrounding cells and turns a random one into 2. With no candidate the 1 is
	/// undone and false is returned, so a failed attempt leaves field2 unchanged.
	/// </summary>
	bool		SetGuard( int y, int x )
	{
		if ( field2[y,x] != 0 )
		{
			return false;
		}
		field2[y,x] = 1;
		
		List<Cell> 	list = new List<Cell>();
		if ( x < gridX-1 )
		{
			if ( field2[y,x+1] == 0 )
			{
				if ( LookGuard(y,x+1) )
				{
					Cell temp = new Cell();
					temp.x = x+1;
					temp.y = y;
					list.Add(temp);
				}
			}
		}
		if ( x > 0 )
		{
			if ( field2[y,x-1] == 0 )
			{
				if ( LookGuard(y,x-1) )
				{
					Cell temp = new Cell();
					temp.x = x-1;
					temp.y = y;
					list.Add(temp);
				}
			}
		}
		
		if ( y < gridX-1 )
		{
			if ( field2[y+1,x] == 0 )
			{
				if ( LookGuard(y+1,x) )
				{
					Cell temp = new Cell();
					temp.x = x;
					temp.y = y+1;
					list.Add(temp);
				}
			}
		}
		if ( y > 0 )
		{
			if ( field2[y-1,x] == 0 )
			{
				if ( LookGuard(y-1,x) )
				{
					Cell temp = new Cell();
					temp.x = x;
					temp.y = y-1;
					list.Add(temp);
				}
			}
		}
		if ( list.Count == 0 )
		{
			field2[y,x]=0;
			return false;
		}
		int a = Random.Range(0,list.Count);
		field2[list[a].y,list[a].x] = 2;
		return true;
	}
	
	/// <summary>
	/// True when none of the eight cells around (y,x) holds a 2 in field2. Neighbours outside the
	/// grid are skipped.
	/// </summary>
	private bool	LookGuard( int y, int x )
	{
		if ( x > 0 )
		{
			if ( field2[y,x-1] == 2 )
			{
				return false;
			}
		}
		if ( x < gridX-1 )
		{
			if ( field2[y,x+1] == 2 )
			{
				return false;
			}
		}
		
		if ( y > 0 )
		{
			if ( field2[y-1,x] == 2 )
			{
				return false;
			}
		}
		if ( y < gridX-1 )
		{
			if ( field2[y+1,x] == 2 )
			{
				return false;
			}
		}
		
		if ( y > 0 && x < gridX-1)
		{
			if ( field2[y-1,x+1] == 2 )
			{
				return	false;
			}
		}
		if ( x > 0 && y > 0)
		{
			if ( field2[y-1,x-1] == 2 )
			{
				return	false;
			}
		}
		if ( x < gridX-1 && y < gridX-1)
		{
			if ( field2[y+1,x+1] == 2 )
			{
				return	false;
			}
		}
		if ( x > 0 && y < gridX-1)
		{
			if ( field2[y+1,x-1] == 2 )
			{
				return	false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Same eight-neighbour test as LookGuard but on the player board, so Auswertung can reject 2s
	/// that touch each other.
	/// </summary>
	private bool FreeGuard( int y, int x )
	{
		if ( x > 0 )
		{
			if ( field[y,x-1] == 2 )
			{
				return false;
			}
		}
		if ( x < gridX-1 )
		{
			if ( field[y,x+1] == 2 )
			{
				return false;
			}
		}
		
		if ( y > 0 )
		{
			if ( field[y-1,x] == 2 )
			{
				return false;
			}
		}
		if ( y < gridX-1 )
		{
			if ( field[y+1,x] == 2 )
			{
				return false;
			}
		}
		
		if ( y > 0 && x < gridX-1)
		{
			if ( field[y-1,x+1] == 2 )
			{
				return	false;
			}
		}
		if ( x > 0 && y > 0)
		{
			if ( field[y-1,x-1] == 2 )
			{
				return	false;
			}
		}
		if ( x < gridX-1 && y < gridX-1)
		{
			if ( field[y+1,x+1] == 2 )
			{
				return	false;
			}
		}
		if ( x > 0 && y < gridX-1)
		{
			if ( field[y+1,x-1] == 2 )
			{
				return	false;
			}
		}
		return true;
	}
	
	private bool	GetCalc()
	{
		bool	ok = true;
		return	ok;
	}
	public class	Cell
	{
		public Cell()
		{
		}
		
		public int y;
		public int x;
	}				
	private void Rotation()
	{
	}
	
	private void CreateFeld()
	{
		int cnt =0;
		// The loops reach gridY and gridX because row 0 and column 0 are headers, so grid cell
		// (y-1,x-1) is drawn at (x,y). The corner (0,0) gets no object.
		for(int y = 0; y<=gridY; y++)
		{
			for(int x = 0; x<=gridX; x++)
			{
				if( x==0 && y==0)
				{
					continue;
				}
								
				if ( x == 0 && y > 0 || y == 0 && x > 0 )
				{
					Vector3		pos = new Vector3(xStart + x * (w1+dif),yStart + y * (w1+dif),0);
					
					Vector3		vec = new Vector3(0,0,0);
					GameObject go = (GameObject)Instantiate(prefab, vec, transform.rotation );
					gos[cnt] = go;
					cnt++;
					
					go.transform.parent = 				transform;
					go.transform.localScale = 			new Vector3(w1,w1,0.1f);
					go.transform.localPosition = 		pos;
					go.transform.localEulerAngles = 	new Vector3(0,180,0);
					
					// Header tiles show the count of 2s for their row or column. A count of 0 uses
					// tile 13, and any other count uses the count itself as the tile number.
					if ( x==0 )
					{
						if ( ySum[y-1] == 0 )
						{
							SetMesh(go,13);
						}
						else
						{
							SetMesh(go,ySum[y-1]);
						}
					}
					if ( y==0 )
					{
						if ( xSum[x-1] == 0 )
						{
							SetMesh(go,13);
						}
						else
						{
							SetMesh(go,xSum[x-1]);
						}
					}
				}
				else
				{
					Vector3		pos = new Vector3(xStart + x * (w1+dif),yStart + y * (w1+dif),0);
					
					Vector3		vec = new Vector3(0,0,0);
					GameObject go = (GameObject)Instantiate(prefab, vec, transform.rotation );
					gos[cnt] = go;
					cnt++;
					
					// Each cell records its grid coordinates and starting value. Only cells
					// created with value 0 forward clicks.
					BrickCrown	script = go.AddComponent<BrickCrown>();
					script.index =  field[y-1,x-1];
					script.x = x-1;
					script.y = y-1;
					script.xScale = w1;
					script.type =  field[y-1,x-1];
					
					go.transform.parent = transform;
					go.transform.localScale = new Vector3(w1,w1,0.1f);
					go.transform.localPosition = pos;
					go.transform.localEulerAngles = new Vector3(0,180,0);
					{
						if ( field[y-1,x-1] == 1 )
						{
							SetMesh(go,31);
						}
						else if ( field[y-1,x-1] == 2 )
						{
							SetMesh(go,32);
						}
						else
						{
							SetMesh(go,14);
						}
					}
				}
			}
		}
	}
	
	void SetMesh( GameObject go, int zahl  )
	{
		Mesh 		mesh = go.GetComponent<MeshFilter>().mesh;
		Vector2[] 	UVs = new Vector2[24];
		
		float 		w = 1.0f/7.0f;
		
		// The tile number picks a cell on a 7 by 7 texture grid, six per row counted down from row
		// 5. zahl 14 gives xx 1 and yy 2, so u spans 1/7 to 2/7 and v spans 3/7 to 4/7.
		int			xx = (zahl-1)%6;
		int			yy = (zahl-1)/6;
		
		int			y;
		int			x;
		
		y = 5-yy;
		x = xx;
		
		// UVs 6, 7, 10 and 11 take the numbered tile. The other 20 UVs get fixed cells.
		UVs[10] = new Vector2(x*w,y*w);
		UVs[11] = new Vector2(x*w+w,y*w);
		UVs[6] = new Vector2(x*w,y*w+w);
		UVs[7] = new Vector2(x*w+w,y*w+w);
		
		// Row 6, column 0 for UVs 0 to 3, then row 6, column 4 for the remaining indices.
		y = 6;
		x = 0;
		
		UVs[0] = new Vector2(x*w,y*w);
		UVs[1] = new Vector2(x*w+w,y*w);
		UVs[2] = new Vector2(x*w,y*w+w);
		UVs[3] = new Vector2(x*w+w,y*w+w);
		
		x = 4;
		
		UVs[20] = new Vector2(x*w,y*w);
		UVs[22] = new Vector2(x*w+w,y*w);
		UVs[23] = new Vector2(x*w,y*w+w);
		UVs[21] = new Vector2(x*w+w,y*w+w);
		
		UVs[16] = new Vector2(x*w,y*w);
		UVs[18] = new Vector2(x*w+w,y*w);
		UVs[19] = new Vector2(x*w,y*w+w);
		UVs[17] = new Vector2(x*w+w,y*w+w);

		UVs[12] = new Vector2(x*w,y*w);
		UVs[14] = new Vector2(x*w+w,y*w);
		UVs[15] = new Vector2(x*w,y*w+w);
		UVs[13] = new Vector2(x*w+w,y*w+w);
		
		UVs[8] = new Vector2(x*w,y*w);
		UVs[9] = new Vector2(x*w+w,y*w);
		UVs[4] = new Vector2(x*w,y*w+w);
		UVs[5] = new Vector2(x*w+w,y*w+w);

		mesh.uv = UVs;
	}
	
	public void	Action( GameObject brick, int index, int x, int y )
	{
		if ( action )
		{
			// Toggles only between empty (tile 14) and a placed 2 (tile 32). Cells holding 1 were
			// not created with type 0, so their clicks never reach here.
			if ( field[y,x] == 0 )
			{
				SetMesh(brick,32);
				field[y,x] = 2;
			}
			else
			{
				SetMesh(brick,14);
				field[y,x] = 0;
			}
			if ( Data.sound )
			{
			Camera.main.GetComponent<SoundManager>().PlayFx(0);
			}
			Auswertung();
		}
	}
	
	public void	Auswertung()
	{
		// ok is set when any check fails, so the puzzle counts as solved only when it stays false.
		bool	ok = false;
		int		cnt = 0;
		
		for(int h=0;h<gridY;h++)
		{
			for(int z=0;z<gridX;z++)
			{
				if ( field[h,z] == 2 )
				{
					cnt ++;
					if ( !FreeGuard(h,z) )
					{
						ok = true;
					}
				}
			}
		}
		
		// The total number of placed 2s must equal the pair count, e.g. 6 on level 0.
		if ( cnt != gridPara[level,2] )
		{
			ok = true;
		}
		
		// Each row's count of 2s must match ySum, and below each column's must match xSum, both
		// taken from SetField.
		for(int y=0;y<gridY;y++)
		{
			int		cnt1 = 0;
			for(int x=0;x<gridX;x++)
			{
				if ( field[y,x] == 2 )
				{
					cnt1++;
				}
			}
			if ( cnt1 != ySum[y] )
			{
				ok = true;
			}
		}
		
		for(int x=0;x<gridY;x++)
		{
			int		cnt1 = 0;
			for(int y=0;y<gridX;y++)
			{
				if ( field[y,x] == 2 )
				{
					cnt1++;
				}
			}
			if ( cnt1 != xSum[x] )
			{
				ok = true;
			}
		}
		
		if ( !ok )
		{
			GetComponent<MenuGame>().SetGameState(2);
		}
	}
}
