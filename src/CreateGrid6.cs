/*
 * Builds and checks a cube puzzle with six levels. StartInit reads one row of para to size the
 * grid, place the camera, stretch the backdrop quad and show the matching level object, then
 * rebuilds the cubes. StartGame clears the cell arrays and copies a few random cells of one of
 * four stored solutions into them as fixed clues. It then spawns one prefab cube per cell under
 * panel, each with a click component holding a reference to this object and its grid coordinates.
 * Evaluation sums fixed groups of four cells; when every group of the level totals 110, it stops
 * the timer that Update advances and sets the MenuGame state to 2.
 */
using UnityEngine;
using System;

public class CreateGrid6 : GameTemplate
{
	/// <summary>
	/// Multiplies every local cube position, so neighbouring cube centres are 1.1 units apart on
	/// the panel.
	/// </summary>
	private float spacing = 1.1f;
	/// <summary>
	/// Parent of all spawned cubes, whose positions are local to it. StartInit tilts it 90 degrees
	/// on x for every level except level 4.
	/// </summary>
	public GameObject panel;
	public GameObject prefab;
	/// <summary>
	/// Backdrop that StartInit moves opposite the camera and rescales to the camera view.
	/// </summary>
	public GameObject quad;
	/// <summary>
	/// Cells along x, rows and layers; their product is the number of cubes CreateCubes spawns.
	/// With these defaults, a CreateCubes call made before StartInit builds one cube at the panel
	/// origin.
	/// </summary>
	private int gridX = 1;
	private int gridY = 1;
	private int gridZ = 1;

	/// <summary>
	/// Seconds of play, advanced by Update only while action is true.
	/// </summary>
	public float timer;
	/// <summary>
	/// Set by StartGame and cleared when Evaluation finds the level solved.
	/// </summary>
	public bool action;
	/// <summary>
	/// Used as a zero-based index into para while StartInit reads the table, then raised by one, so
	/// SetContent, CreateCubes and Evaluation see 1 to 6. It stays 0 until StartInit runs, and 0
	/// matches none of their level branches.
	/// </summary>
	private int level;

	// useful for rows+columns+Levels, x, y, z
	private float[,] para = new float[,]{ {2,2,1,-0.5f,-0.5f,0,0.8f,-5.6f}, 	// Level 1
		{2,2,2,-0.5f,-0.5f,-0.5f, 0.8f, -5.6f},
		{4,2,1,-1.5f,-0.5f,0,1.26f, -9.0f}, 
		{4,2,2,-1.5f, -0.5f, -0.5f, 1.4f, -9.5f},
		{4,4,1,-1.5f,-1.5f,0, 1.4f, -9.5f},
		{4,4,4,-1.5f,-1.5f,-1.5f, 1.4f, -10.8f}};
	/// <summary>
	/// One object per level. StartInit activates only p[level], so the array needs at least six
	/// entries.
	/// </summary>
	public GameObject[] p;
	public Camera cam;
	/// <summary>
	/// These offsets are added to the column, row and layer indices before spacing is applied,
	/// which centres each grid on the panel origin.
	/// </summary>
	private float zStart;
	private float xStart;
	private float yStart;

	/// <summary>
	/// Current cell values per level, indexed [layer,] row, column. A 0 marks an empty cell and any
	/// other value a clue placed by SetContent; CreateCubes and Evaluation read them back. feld4
	/// holds level 4's main 2x2x4 block and feld42 the eight extra cubes above and below it.
	/// </summary>
	public int[,] feld1 = new int[2,2];
	public int[,,] feld2 = new int[2,2,2];
	public int[,] feld3 = new int[2,4];
	public int[,,] feld4 = new int[2,2,4];
	public int[,,] feld42 = new int[2,2,2];
	public int[,] feld5 = new int[4,4];
	public int[,,] feld6 = new int[4,4,4];
	/// <summary>
	/// Holds every cube spawned for the current grid so DeleteAll can destroy them. Its 64 slots
	/// cover the largest grid, 4 x 4 x 4; level 4 fills 16 main cubes plus 8 from CreateCubes4.
	/// </summary>
	private GameObject[] gos = new GameObject[64];

	/// <summary>
	/// Four 2x2 solutions for level 1, each holding 11, 22, 33 and 44 once, which sum to the 110
	/// that Evaluation tests for.
	/// </summary>
	public int[,,] level1 = new int[,,] { 
		{ { 11,22 },{ 33,44 } },
		{ { 11,33 },{ 44,22 } },
		{ { 44,33 },{ 11,22 } },
		{ { 33,44 },{ 22,11 } } };

	/// <summary>
	/// Four 2x2x2 solutions indexed [solution, layer, row, column]; each face of the cube holds the
	/// four values once.
	/// </summary>
	public int[,,,] level2 = new int[,,,] { 
		{ { { 44,33 },{ 22,11 } },{ { 11,22 },{ 33,44 } } },
		{ { { 22,44 },{ 11,33 } },{ { 33,11 },{ 44,22 } } },
		{ { { 33,11 },{ 44,22 } },{ { 22,44 },{ 11,33 } } },
		{ { { 11,22 },{ 44,33 } },{ { 33,44 },{ 22,11 } } } };

	/// <summary>
	/// 2x4 solutions in which both rows and the left, middle and right 2x2 blocks each hold the
	/// four values.
	/// </summary>
	public int[,,] level3 = new int[,,] {  
		{ {11,22,33,44},{ 33,44,11,22 } },
		{ { 11,33,44,22 },{ 44,22,11,33 } },
		{ { 44,22,33,11 },{ 33,11,44,22 } },
		{ { 33,44,22,11 },{ 22,11,33,44 } } };

	/// <summary>
	/// Main-block solutions for level 4, indexed [solution, layer, row, column] to match feld4.
	/// </summary>
	public int[,,,] level4 = new int[,,,] { 
		{ { { 44,22,33,11 },{ 22,44,11,33 } },{ { 33,11,44,22 },{ 11,33,22,44 } } },
		{ { { 33,44,11,22 },{ 44,33,22,11 } },{ { 11,22,33,44 },{ 22,11,44,33 } } },
		{ { { 11,33,22,44 },{ 33,11,44,22 } },{ { 22,44,11,33 },{ 44,22,33,11 } } },
		{ { { 44,11,33,22 },{ 11,44,22,33 } },{ { 33,22,44,11 },{ 22,33,11,44 } } } };

	/// <summary>
	/// Solutions for the eight extra level 4 cubes, indexed like feld42: layer 0 lies below the
	/// main block and layer 1 above it. For solution 0, 44 + 22 + 11 + 33 down the first vertical
	/// column gives 110.
	/// </summary>
	public int[,,,] level42 = new int[,,,] { 
		{ { { 44,11 },{ 22,33 } },{ { 33,22 },{ 11,44 } } },
		{ { { 33,22 },{ 44,11 } },{ { 11,44 },{ 22,33 } } },
		{ { { 11,44 },{ 33,22 } },{ { 22,33 },{ 44,11 } } },
		{ { { 44,22 },{ 11,33 } },{ { 33,11 },{ 22,44 } } } };

	/// <summary>
	/// 4x4 solutions in which every row, every column and both diagonals hold the four values.
	/// </summary>
	public int[,,] level5 = new int[,,] { 
		{ { 11,22,44,33},{ 33,44,22,11},{ 22,11,33,44},{ 44,33,11,22 } },
		{ { 11,33,44,22},{ 44,22,11,33},{ 22,44,33,11},{ 33,11,22,44 } },
		{ { 44,33,22,11},{ 11,22,33,44},{ 33,44,11,22},{ 22,11,44,33 } },
		{ { 33,44,11,22},{ 22,11,44,33},{ 44,33,22,11},{ 11,22,33,44 } } };

	/// <summary>
	/// The four solutions are identical, so the random choice in SetContent does not change level
	/// 6. The zeros are the eight inner cells of the 4x4x4 block, which no group in Evaluation
	/// reads.
	/// </summary>
	public int[,,,] level6 = new int[,,,] { 
		{ { { 11,22,33,44 },{ 33,44,11,22 },{ 44,33,22,11 },{ 22,11,44,33 } },{ { 44,33,22,11 },{ 22,0,0,33 },{ 11,0,0,44 },{ 33,44,11,22 } },{ { 22,11,44,33 },{ 44,0,0,11 },{ 33,0,0,22 },{ 11,22,33,44 } },{ { 33,44,11,22 },{ 11,22,33,44 },{ 22,11,44,33 },{ 44,33,22,11 } } },
		{ { { 11,22,33,44 },{ 33,44,11,22 },{ 44,33,22,11 },{ 22,11,44,33 } },{ { 44,33,22,11 },{ 22,0,0,33 },{ 11,0,0,44 },{ 33,44,11,22 } },{ { 22,11,44,33 },{ 44,0,0,11 },{ 33,0,0,22 },{ 11,22,33,44 } },{ { 33,44,11,22 },{ 11,22,33,44 },{ 22,11,44,33 },{ 44,33,22,11 } } },
		{ { { 11,22,33,44 },{ 33,44,11,22 },{ 44,33,22,11 },{ 22,11,44,33 } },{ { 44,33,22,11 },{ 22,0,0,33 },{ 11,0,0,44 },{ 33,44,11,22 } },{ { 22,11,44,33 },{ 44,0,0,11 },{ 33,0,0,22 },{ 11,22,33,44 } },{ { 33,44,11,22 },{ 11,22,33,44 },{ 22,11,44,33 },{ 44,33,22,11 } } },
		{ { { 11,22,33,44 },{ 33,44,11,22 },{ 44,33,22,11 },{ 22,11,44,33 } },{ { 44,33,22,11 },{ 22,0,0,33 },{ 11,0,0,44 },{ 33,44,11,22 } },{ { 22,11,44,33 },{ 44,0,0,11 },{ 33,0,0,22 },{ 11,22,33,44 } },{ { 33,44,11,22 },{ 11,22,33,44 },{ 22,11,44,33 },{ 44,33,22,11 } } } };

	// Start is called before the first frame update
	void Start()
	{
		// Clears old cubes and arrays, then spawns cubes from whatever grid size and level are set
		// at this point.
		ResetCubes ();
		CreateCubes ();
	}

	public override void Show(bool para){}

	public override void StartGame(){

		// Order matters: ResetCubes zeroes the arrays before SetContent writes clues into them.
		// CreateCubes runs last because it reads those arrays to decide which cubes are fixed.
		ResetCubes ();
		SetContent ();
		CreateCubes ();

		// Restarts the clock that Update advances.
		timer = 0;
		action = true;

	}

	public override void StopGame(){
	}

	public override void StartInit(int paraLevel, float startPos2){
		// paraLevel must be 0 to 5, since it indexes both para and p.
		level = paraLevel;
		// para columns are: cells along x, rows, layers, then the x, row and layer offsets, then
		// camera y and z. For paraLevel 2, the row {4,2,1,-1.5,-0.5,0,1.26,-9.0} gives a 4x2
		// single-layer grid with column offsets -1.5 to 1.5 before spacing, and places the camera
		// at (0, 1.26, -9).
		gridX = (int)para[level,0];
		gridY = (int)para[level,1];
		gridZ = (int)para[level, 2];
		xStart = para [level, 3];
		yStart = para [level, 4];
		zStart = para [level, 5];

		cam.transform.position = new Vector3 (0,para[level, 6], para[level,7]);

		// Hides every level object, then shows only the one for this level.
		for (int i = 0; i < 6; i++) {
			p [i].SetActive (false);
		}
		p [level].SetActive (true);

		// From here level is 1-based, which is what SetContent, CreateCubes and Evaluation compare
		// against. So level == 4 below means para row 3, the 4x2x2 grid with extra cubes.
		level++;

		// Level 4 keeps the panel upright while the others lay it flat. Cube positions are local
		// to the panel, so this turns the whole grid.
		if (level == 4) {
			panel.transform.localEulerAngles = new Vector3 (0, 0, 0);
		} else {
			panel.transform.localEulerAngles = new Vector3 (90, 0, 0);
		}



		// Mirrors the camera z at camera height, so the quad sits as far beyond the world origin
		// as the camera stands in front of it.
		quad.transform.position = new Vector3 (0, cam.transform.position.y, cam.transform.position.z*-1f);

		// ViewportToWorldPoint reads z as a distance from the camera; here that distance equals
		// the quad's z coordinate. The viewport points (1,1) and (-1,-1) span twice the visible
		// width and height at that distance, and their difference becomes the quad scale.
		Vector3 xy = cam.ViewportToWorldPoint(new Vector3(1f, 1f, quad.transform.position.z));
		Vector3 xy2 = cam.ViewportToWorldPoint(new Vector3(-1f, -1f, quad.transform.position.z));
		quad.transform.localScale = new Vector3(xy.x - xy2.x, xy.y - xy2.y, 1);

		// Rebuilds with the new grid size. The arrays are all zero here, so every cube starts
		// empty and not fixed.
		ResetCubes ();
		CreateCubes ();
	}

	/// <summary>
	/// Destroys the spawned cubes and replaces every cell array with a new zero-filled one,
	/// clearing clues and entries for all levels at once.
	/// </summary>
	public void ResetCubes(){

		DeleteAll ();

		feld1 = new int[2,2];
		feld2 = new int[2,2,2];
		feld3 = new int[2,4];
		feld4 = new int[2,2,4];
		feld42 = new int[2,2,2];
		feld5 = new int[4,4];
		feld6 = new int[4,4,4];

	}

	/// <summary>
	/// Places clues for the current level by copying randomly chosen cells from one stored solution
	/// into the matching feld array. Picks are drawn independently, so the same cell can be chosen
	/// twice, leaving fewer clues than picks. A level outside 1 to 6 gets none.
	/// </summary>
	public void SetContent(){

		// The integer form of Random.Range excludes its upper bound, so l is 0 to 3, one of the
		// four stored solutions, and every pick in this call uses it.
		int l = UnityEngine.Random.Range (0,4);
		// Picks per level: one for level 1, two each for levels 2 and 3, four main plus two extra
		// for level 4, four for level 5 and twelve for level 6.
		if(level == 1){
			int x = UnityEngine.Random.Range (0,2);
			int y = UnityEngine.Random.Range (0,2);
			feld1 [y,x] = level1 [l,y,x]; 
		}else if(level == 2){
			int z = UnityEngine.Random.Range (0,2);
			int x = UnityEngine.Random.Range (0,2);
			int y = UnityEngine.Random.Range (0,2);
			feld2 [z,y,x] = level2 [l, z, y, x]; 
			 z = UnityEngine.Random.Range (0,2);
			 x = UnityEngine.Random.Range (0,2);
			 y = UnityEngine.Random.Range (0,2);
			feld2 [z,y,x] = level2 [l, z, y, x]; 
		}else if(level == 3){
			int x = UnityEngine.Random.Range (0,4);
			int y = UnityEngine.Random.Range (0,2);
			feld3 [y,x] = level3 [l,y,x]; 
			x = UnityEngine.Random.Range (0,4);
			y = UnityEngine.Random.Range (0,2);
			feld3 [y,x] = level3 [l,y,x]; 
		}else if(level == 4){
			// Indices are drawn in the layer, row, column order of feld4, whose last dimension has
			// four entries; x and y here are the row and column.
			int z = UnityEngine.Random.Range (0,2);
			int x = UnityEngine.Random.Range (0,2);
			int y = UnityEngine.Random.Range (0, 4);
			feld4 [z, x,y] = level4 [l, z, x, y]; 
			z = UnityEngine.Random.Range (0,2);
			x = UnityEngine.Random.Range (0,2);
			y = UnityEngine.Random.Range (0, 4);
			feld4 [z, x,y] = level4 [l, z, x, y]; 
			z = UnityEngine.Random.Range (0,2);
			x = UnityEngine.Random.Range (0,2);
			y = UnityEngine.Random.Range (0, 4);
			feld4 [z, x,y] = level4 [l, z, x, y]; 
			z = UnityEngine.Random.Range (0,2);
			x = UnityEngine.Random.Range (0,2);
			y = UnityEngine.Random.Range (0, 4);
			feld4 [z, x,y] = level4 [l, z, x, y];

			// The two picks for the extra cubes copy from level42 into feld42, whose dimensions
			// are all 2.
			z = UnityEngine.Random.Range (0,2);
			x = UnityEngine.Random.Range (0,2);
			y = UnityEngine.Random.Range (0, 2);
			feld42 [z, x,y] = level42 [l, z, x, y]; 
			z = UnityEngine.Random.Range (0,2);
			x = UnityEngine.Random.Range (0,2);
			y = UnityEngine.Random.Range (0, 2);
			feld42 [z, x,y] = level42 [l, z, x, y];

		}else if(level == 5){
			int x = UnityEngine.Random.Range (0,4);
			int y = UnityEngine.Random.Range (0,4);
			feld5 [y,x] = level5 [l,y,x]; 
			x = UnityEngine.Random.Range (0,4);
			y = UnityEngine.Random.Range (0,4);
			feld5 [y,x] = level5 [l,y,x]; 
			x = UnityEngine.Random.Range (0,4);
			y= UnityEngine.Random.Range (0,4);
			feld5 [y,x] = level5 [l,y,x]; 
			x = UnityEngine.Random.Range (0,4);
			y= UnityEngine.Random.Range (0,4);
			feld5 [y,x] = level5 [l,y,x]; 
		}else if(level == 6){
			int x, y, z;
			for (int i = 0; i < 12; i++) {
				x = UnityEngine.Random.Range (0, 4);
				y = UnityEngine.Random.Range (0, 4);
				z = UnityEngine.Random.Range (0, 4);
				// All three dimensions are 4, so the index order makes no difference. A pick that
				// lands on an inner cell copies 0 and adds no clue.
				feld6 [x, z, y] = level6 [l, x, z, y];
			}
		}
	}



	/// <summary>
	/// Spawns one cube per cell and records each in gos, going through the columns of each row, the
	/// rows of each layer, then the layers. Cells holding a nonzero value become fixed clues; empty
	/// cells start unfixed with texture 0.
	/// </summary>
	public void CreateCubes(){


		// Running index into gos; it ends at gridX*gridY*gridZ, at most 64.
		int pro=0;
		for (int l = 0; l < gridZ; l++)
		{
			for (int i = 0; i < gridY; i++)
			{


				for (int j = 0; j < gridX; j++)
				{


					// The layer goes on local y and the row on local z with its sign flipped, so
					// row 0 lies furthest along +z. For level 1, j=0, i=0, l=0 gives (-0.5, 0,
					// 0.5)*1.1 = (-0.55, 0, 0.55), and j=1, i=1 gives (0.55, 0, -0.55).
					Vector3 pos = new Vector3(j +xStart, l+zStart , (- i+-yStart))*spacing;
					Vector3 pos2 = new Vector3(0, 0, 0);

					// The cube is created at the world origin with this object's rotation and
					// parented to panel before its local position and rotation are set, so both
					// are relative to the panel.
					GameObject go = (GameObject)Instantiate(prefab, pos2, transform.rotation);
					go.transform.parent = panel.transform;
					gos [pro] = go;
					pro++;
					go.transform.localPosition = pos;
					go.transform.localEulerAngles = new Vector3 (90, 180, 0);
					// The click component gets this object and the cell coordinates. Its z, x and
					// y are layer, column and row, matching how the feld arrays are indexed as [z,
					// y, x].
					ClickCube6 cc1 = go.AddComponent<ClickCube6>();
					cc1.script = this;
					cc1.level = level;
					cc1.z = l;
					cc1.x = j;
					cc1.y = i;



					// Chooses the array for the level. A stored value v is passed to Data.SetTex
					// as v + 4, so 11 passes 15; 0 keeps texture 0.
					if(level == 1){
						if(feld1[i,j] == 0){
							cc1.fix = false;
							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld1[i,j]+4);
						}
					}else if(level == 2){
						if(feld2[l,i,j] == 0){
							cc1.fix = false;
							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld2[l,i,j]+4);
						}
					}else if(level == 3){	
						if(feld3[i,j] == 0){
							cc1.fix = false;
							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld3[i,j]+4);
						}
					}else if(level == 4){
						if(feld4[l,i,j] == 0){
							cc1.fix = false;

							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld4[l,i,j]+4);
						}
					}else if(level == 5){
						if(feld5[i,j] == 0){
							cc1.fix = false;
							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld5[i,j]+4);
						}
					}else if(level == 6){
						if(feld6[l,i,j] == 0){
							cc1.fix = false;
							Data.SetTex(go,0);
						}else{
							cc1.fix = true;
							Data.SetTex(go,feld6[l,i,j]+4);
						}
					}


				}
			}
		}


		// Level 4 adds eight cubes outside the main grid, spawned after it so their gos slots
		// follow the 16 main ones.
		if(level == 4){
			CreateCubes4 ();
		}


	}

	/// <summary>
	/// Spawns the eight extra level 4 cubes as two 2x2 layers, one below and one above the main
	/// 4x2x2 block. They use Click41 instead of ClickCube6 and take their clue values from feld42.
	/// </summary>
	private void CreateCubes4(){

		Vector3 pos;
		// Starts at 16 because the level 4 main grid has filled gos[0] to gos[15].
		int pro = 16;
		for (int l = 0; l < 2; l++)
		{
			for (int i = 0; i < 2; i++)
			{
				for (int j = 0; j < 2; j++)
				{
					// Layer 0 sits at y -1.5 and layer 1 at y 1.5 before spacing, one step outside
					// the main layers at -0.5 and 0.5. The x values -0.5 and 0.5 line up with main
					// columns 1 and 2, whose offsets are 1-1.5 and 2-1.5.
					if (l == 0) {
						pos = new Vector3 (j - 0.5f, l - 1.5f, (-i + 0.5f)) * spacing;
					} else {
						pos = new Vector3 (j - 0.5f, l + 0.5f, (-i + 0.5f)) * spacing;
					}
					Vector3 pos2 = new Vector3(0, 0, 0);

					GameObject go = (GameObject)Instantiate(prefab, pos2, transform.rotation);
					go.transform.parent = panel.transform;
					gos [pro] = go;
					pro++;
					go.transform.localPosition = pos;
					go.transform.localEulerAngles = new Vector3 (90, 180, 0);
					Click41 cc1 = go.AddComponent<Click41>();
					cc1.script = this;
					cc1.z = l;
					cc1.x = j;
					cc1.y = i;
					// feld42 is indexed [layer, row, column] as in the main grid, matching the
					// coordinates stored on cc1.
					if(feld42[l,i,j] == 0){
						cc1.fix = false;
						Data.SetTex(go,0);
					}else{
						cc1.fix = true;
						Data.SetTex(go,feld42[l,i,j]+4);
					}

				}
			}
		}
	}


	/// <summary>
	/// Sums fixed groups of four cells for the current level; every group must equal 110, the sum
	/// of 11, 22, 33 and 44, and an empty cell adds 0. On success it prints a message, stops the
	/// timer and sets MenuGame state 2; otherwise nothing changes.
	/// </summary>
	public void Evaluation(){
		int control;

		if (level == 1) {
			// Level 1 has a single group: all four cells.
			control = feld1 [0, 0] + feld1 [0, 1] + feld1 [1, 0] + feld1 [1, 1];
			if (control == 110) {
				print ("alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}
		}else if(level == 2){
			// The six groups are the six faces of the 2x2x2 cube: both layers, both rows and both
			// columns.
			control = feld2 [0,0,0] + feld2 [0,0,1] + feld2 [0,1,0] + feld2 [0,1,1];
			int control2 = feld2 [1,0,0] + feld2 [1,0,1] + feld2 [1,1,0] + feld2 [1,1,1];
			int control3 = feld2 [0,0,0] + feld2 [0,0,1] + feld2 [1,0,0] + feld2 [1,0,1];
			int control4= feld2 [0,1,0] + feld2 [0,1,1] + feld2 [1,1,0] + feld2 [1,1,1];
			int control5 = feld2 [0,0,0] + feld2 [0,1,0] + feld2 [1,0,0] + feld2 [1,1,0];
			int control6 = feld2 [0,0,1] + feld2 [0,1,1] + feld2 [1,0,1] + feld2 [1,1,1];
			if (control == 110 && control2 == 110 && control3 == 110 && control4 == 110 && control5 == 110 && control6 == 110) {
				print ("alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}
		}else if(level == 3){
			// Both rows of four, plus the left, right and middle 2x2 blocks.
			int control1 = feld3 [0,0] + feld3 [0,1] + feld3 [0,2] + feld3 [0,3];
			int control2 = feld3[1,0] + feld3 [1,1] + feld3 [1,2] + feld3 [1,3];
			int control3 = feld3 [0,0] + feld3 [0,1] + feld3 [1,0] + feld3 [1,1];
			int control4 = feld3 [0,2] + feld3 [0,3] + feld3 [1,2] + feld3 [1,3];
			int control5 = feld3 [0,1] + feld3 [0,2] + feld3 [1,1] + feld3 [1,2];

			if (control1 == 110 && control2 == 110 && control3 == 110 && control4 == 110 && control5 == 110) {
				print ("alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}
		}else if(level == 4){
			// Groups 1 and 2 are the lower and upper extra layers.
			int control1 = feld42[0,0,0] + feld42[0,0,1] + feld42[0,1,0] + feld42[0,1,1];
			int control2= feld42 [1,0,0] + feld42 [1,0,1] + feld42 [1,1,0] + feld42 [1,1,1];

			// Each is a vertical line: lower extra cube, main layers 0 and 1 at column j+1, upper
			// extra cube. For example, feld42[..,0,0] pairs with feld4[..,0,1].
			int control3 = feld42 [0,0,0] + feld4[0,0,1] + feld4[1,0,1] + feld42 [1,0,0];
			int control4 = feld42[0,0,1] + feld4[0,0,2] + feld4[1,0,2] + feld42[1,0,1];
			int control5 = feld42[0,1,0] + feld4[0,1,1] + feld4[1,1,1] + feld42[1,1,0];
			int control6 = feld42[0,1,1] + feld4[0,1,2] + feld4[1,1,2] + feld42[1,1,1];

			// The middle two columns of each row, across both main layers.
			int control7 =  feld4[0,0,1] + feld4[0,0,2] + feld4[1,0,1] + feld4[1,0,2];
			int control8 =  feld4[0,1,1] + feld4[0,1,2] + feld4[1,1,1] + feld4[1,1,2];

			// Each full row of four in each main layer.
			int control9 = feld4[0,0,0] + feld4[0,0,1] + feld4[0,0,2] + feld4[0,0,3];
			int control10 =  feld4[0,1,0] + feld4[0,1,1] + feld4[0,1,2] + feld4[0,1,3];
			int control11 =  feld4[1,0,0] + feld4[1,0,1] + feld4[1,0,2] + feld4[1,0,3];
			int control12 =  feld4[1,1,0] + feld4[1,1,1] + feld4[1,1,2] + feld4[1,1,3];

			// Each column across both rows and both main layers.
			int control13 = feld4[0,0,0] + feld4[0,1,0] + feld4[1,0,0] + feld4[1,1,0];
			int control14 = feld4[0,0,1] + feld4[0,1,1] + feld4[1,0,1] + feld4[1,1,1];
			int control15 = feld4[0,0,2] + feld4[0,1,2] + feld4[1,0,2] + feld4[1,1,2];
			int control16 = feld4[0,0,3] + feld4[0,1,3] + feld4[1,0,3] + feld4[1,1,3];

			if (control7 == 110 && control8 == 110 && control3 == 110 && control4 == 110 && control5 == 110 && control6 == 110 && control1 == 110 && control2 == 110 && control9 == 110 && control10 == 110 && control11 == 110 && control12 == 110 && control13 == 110 && control14 == 110 && control15 == 110 && control16 == 110) {
				print ("alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}

		}else if(level == 5){
			// Rows, columns and both diagonals of the 4x4 grid.
			int control1 = feld5[0,0] + feld5[0,1] + feld5[0,2] + feld5[0,3];
			int control2 = feld5[1,0] + feld5[1,1] + feld5[1,2] + feld5[1,3];
			int control3 = feld5[2,0] + feld5[2,1] + feld5[2,2] + feld5[2,3];
			int control4 = feld5[3,0] + feld5[3,1] + feld5[3,2] + feld5[3,3];

			int control5 = feld5[0,0] + feld5[1,0] + feld5[2,0] + feld5[3,0] ;
			int control6 = feld5[0,1] + feld5[1,1] + feld5[2,1] + feld5[3,1];
			int control7 = feld5[0,2] + feld5[1,2] + feld5[2,2] + feld5[3,2];
			int control8 = feld5[0,3] + feld5[1,3] + feld5[2,3] + feld5[3,3];

			int control9 =  feld5[0,0] + feld5[1,1] + feld5[2,2] + feld5[3,3];
			int control10 =  feld5[0,3] + feld5[1,2] + feld5[2,1] + feld5[3,0];

			if (control1 == 110 && control2 == 110 && control3 == 110 && control4 == 110 && control5 == 110 && control6 == 110 && control7 == 110 && control8 == 110 && control9 == 110 && control10 == 110) {
				print ("5 alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}

		}else if(level == 6){

			// Groups are indexed [layer, row, column] and cover lines and diagonals on the outer
			// faces of the 4x4x4 block. Some sums repeat, such as control3 and control43, which
			// does not change the result, and none reads an inner cell.
			int control1 = feld6[0,0,0]+feld6[1,0,1]+feld6[2,0,2]+feld6[3,0,3];
			int control2 = feld6[0,0,3]+feld6[1,0,2]+feld6[2,0,1]+feld6[3,0,0];
			// alle senkrechten:
			int control3 = feld6[0,0,0]+feld6[0,0,1]+feld6[0,0,2]+feld6[0,0,3];
			int control4 = feld6[1,0,0]+feld6[1,0,1]+feld6[1,0,2]+feld6[1,0,3];
			int control5 = feld6[2,0,0]+feld6[2,0,1]+feld6[2,0,2]+feld6[2,0,3];
			int control6 = feld6[3,0,0]+feld6[3,0,1]+feld6[3,0,2]+feld6[3,0,3];
			//alle waagerechten:
			int control7 = feld6[0,0,0]+feld6[1,0,0]+feld6[2,0,0]+feld6[3,0,0];
			int control8 = feld6[0,0,1]+feld6[1,0,1]+feld6[2,0,1]+feld6[3,0,1];
			int control9 = feld6[0,0,2]+feld6[1,0,2]+feld6[2,0,2]+feld6[3,0,2];
			int control10= feld6[0,0,3]+feld6[1,0,3]+feld6[2,0,3]+feld6[3,0,3];
			int control11= feld6[0,0,0]+feld6[1,1,0]+feld6[2,2,0]+feld6[3,3,0];
			int control12= feld6[3,0,0]+feld6[2,1,0]+feld6[1,2,0]+feld6[0,3,0];
			//unten
			int control13= feld6[0,0,0]+feld6[0,1,0]+feld6[0,2,0]+feld6[0,3,0];
			int control14= feld6[1,0,0]+feld6[1,1,0]+feld6[1,2,0]+feld6[1,3,0];
			int control15= feld6[2,0,0]+feld6[2,1,0]+feld6[2,2,0]+feld6[2,3,0];
			int control16= feld6[3,0,0]+feld6[3,1,0]+feld6[3,2,0]+feld6[3,3,0];
			//fort
			int control17=  feld6[0,3,0]+feld6[1,3,0]+feld6[2,3,0]+feld6[3,3,0];
			int control18=  feld6[0,2,0]+feld6[1,2,0]+feld6[2,2,0]+feld6[3,2,0];
			int control19=  feld6[0,1,0]+feld6[1,1,0]+feld6[2,1,0]+feld6[3,1,0];
			int control20=  feld6[0,0,0]+feld6[1,0,0]+feld6[2,0,0]+feld6[3,0,0];
			int control21= feld6[0,0,3]+feld6[1,1,3]+feld6[2,2,3]+feld6[3,3,3];
			int control22= feld6[3,0,3]+feld6[2,1,3]+feld6[1,2,3]+feld6[0,3,3];
			//unten
			int control23= feld6[0,0,3]+feld6[0,1,3]+feld6[0,2,3]+feld6[0,3,3];
			int control24= feld6[1,0,3]+feld6[1,1,3]+feld6[1,2,3]+feld6[1,3,3];
			int control25= feld6[2,0,3]+feld6[2,1,3]+feld6[2,2,3]+feld6[2,3,3];
			int control26= feld6[3,0,3]+feld6[3,1,3]+feld6[3,2,3]+feld6[3,3,3];
			//fort
			int control27=  feld6[0,3,3]+feld6[1,3,3]+feld6[2,3,3]+feld6[3,3,3];
			int control28=  feld6[0,2,3]+feld6[1,2,3]+feld6[2,2,3]+feld6[3,2,3];
			int control29=  feld6[0,1,3]+feld6[1,1,3]+feld6[2,1,3]+feld6[3,1,3];
			int control30=  feld6[0,0,3]+feld6[1,0,3]+feld6[2,0,3]+feld6[3,0,3];
			int control31 =  feld6[0,3,0]+feld6[1,3,1]+feld6[2,3,2]+feld6[3,3,3];
			int control32 = feld6[0,3,3]+feld6[1,3,2]+feld6[2,3,1]+feld6[3,3,0];
			//unten
			int control33 = feld6[0,3,0]+feld6[0,3,1]+feld6[0,3,2]+feld6[0,3,3];
			int control34 = feld6[1,3,0]+feld6[1,3,1]+feld6[1,3,2]+feld6[1,3,3];
			int control35 = feld6[2,3,0]+feld6[2,3,1]+feld6[2,3,2]+feld6[2,3,3];
			int control36 = feld6[3,3,0]+feld6[3,3,1]+feld6[3,3,2]+feld6[3,3,3];
			//fort
			int control37 = feld6[0,3,0]+feld6[1,3,0]+feld6[2,3,0]+feld6[3,3,0];
			int control38 = feld6[0,3,1]+feld6[1,3,1]+feld6[2,3,1]+feld6[3,3,1];
			int control39 = feld6[0,3,2]+feld6[1,3,2]+feld6[2,3,2]+feld6[3,3,2];
			int control40 = feld6[0,3,3]+feld6[1,3,3]+feld6[2,3,3]+feld6[3,3,3];
			int control41 = feld6[0,0,0]+feld6[0,1,1]+feld6[0,2,2]+feld6[0,3,3];
			int control42 = feld6[0,0,3]+feld6[0,1,2]+feld6[0,2,1]+feld6[0,3,0];
			//unten
			int control43 = feld6[0,0,0]+feld6[0,0,1]+feld6[0,0,2]+feld6[0,0,3];
			int control44 = feld6[0,1,0]+feld6[0,1,1]+feld6[0,1,2]+feld6[0,1,3];
			int control45 = feld6[0,2,0]+feld6[0,2,1]+feld6[0,2,2]+feld6[0,2,3];
			int control46 = feld6[0,3,0]+feld6[0,3,1]+feld6[0,3,2]+feld6[0,3,3];
			//fort
			int control47 = feld6[0,0,0]+feld6[0,1,0]+feld6[0,2,0]+feld6[0,3,0];
			int control48 = feld6[0,0,1]+feld6[0,1,1]+feld6[0,2,1]+feld6[0,3,1];
			int control49 = feld6[0,0,2]+feld6[0,1,2]+feld6[0,2,2]+feld6[0,3,2];
			int control50 = feld6[0,0,3]+feld6[0,1,3]+feld6[0,2,3]+feld6[0,3,3];


			int control51 =  feld6[3,0,0]+feld6[3,1,1]+feld6[3,2,2]+feld6[3,3,3];
			int control52 = feld6[3,0,3]+feld6[3,1,2]+feld6[3,2,1]+feld6[3,3,0];
			//unten
			int control53 = feld6[3,0,0]+feld6[3,0,1]+feld6[3,0,2]+feld6[3,0,3];
			int control54 = feld6[3,1,0]+feld6[3,1,1]+feld6[3,1,2]+feld6[3,1,3];
			int control55 = feld6[3,2,0]+feld6[3,2,1]+feld6[3,2,2]+feld6[3,2,3];
			int control56 = feld6[3,3,0]+feld6[3,3,1]+feld6[3,3,2]+feld6[3,3,3];
			//fort
			int control57 = feld6[3,0,0]+feld6[3,1,0]+feld6[3,2,0]+feld6[3,3,0];
			int control58 = feld6[3,0,1]+feld6[3,1,1]+feld6[3,2,1]+feld6[3,3,1];
			int control59 = feld6[3,0,2]+feld6[3,1,2]+feld6[3,2,2]+feld6[3,3,2];
			int control60 = feld6[3,0,3]+feld6[3,1,3]+feld6[3,2,3]+feld6[3,3,3];

			if(control1 == 110 && control2 == 110 && control3 == 110 && control4 == 110 && control5 == 110 && control6 == 110 && control7 == 110 && control8 == 110 && control9 == 110 && control10 == 110 && control11 == 110 && control12 == 110 && control13 == 110 && control14 == 110 && control15 == 110&& control16== 110 && control17 == 110 && control18 == 110 && control19 == 110 && control20 == 110 && control21 == 110 && control22 == 110&& control23 == 110 && control24 == 110&& control25 == 110&& control26 == 110 && control27 == 110 && control28 == 110 && control29 == 110 && control30 == 110 && control31 == 110 && control32 == 110 && control33 == 110 && control34 == 110&& control35 == 110&& control36== 110 && control37 == 110 && control38 == 110 && control39 == 110 && control40 == 110 && control41 == 110&& control42 == 110 && control43 == 110 && control44 == 110 && control45 == 110 && control46 == 110 && control47 == 110 && control48 == 110 && control49 == 110 && control50 == 110 && control51 == 110&& control52 == 110 && control53 == 110&& control54 == 110&& control55 == 110&& control56 == 110 && control57 == 110 && control58 == 110 && control59 == 110 && control60 == 110){
				print ("alle richtig!");
				action = false;
				GetComponent<MenuGame> ().SetGameState (2);
			}
		}


	}

	/// <summary>
	/// Destroys every cube recorded in gos. The slots are not cleared; CreateCubes overwrites them
	/// from index 0.
	/// </summary>
	public void DeleteAll(){
		for (int i = 0; i < 64; i++) {
			if(gos[i] != null){
				Destroy (gos[i]);
			}
		}
	}

	/// <summary>
	/// Advances the play time once per frame while action is set.
	/// </summary>
	void Update(){
		if (action) {
			timer += Time.deltaTime;
		}
	}
}
