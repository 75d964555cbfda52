/*
 * Steps a cube's value through 0, 11, 22, 33, 44 and back to 0 on each click. level picks the
 * CreateGrid6 array: odd levels use the 2D feld1, feld3 or feld5 at [y,x], and even levels use the
 * 3D feld2, feld4 or feld6 at [z,y,x]. The texture is set before the value is stored, and
 * Evaluation runs afterwards.
 */
using UnityEngine;

public class ClickCube6 : MonoBehaviour 
{
	public	CreateGrid6				script;
	public int						z,x,y;
	public bool						fix;
	public int						level;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	void OnMouseDown () 
	{
		// For a level outside 1 to 6, wert stays 0, so the cube shows 11 but nothing is stored.
		int		wert = 0;
		if ( !fix )
		{
			if ( script.action )
			{
				if ( level == 1 )
				{
					wert =  script.feld1[y,x] ;
				}
				else if ( level == 2 )
				{
					wert =  script.feld2[z,y,x] ;
				}
				else if ( level == 3 )
				{
					wert =  script.feld3[y,x] ;
				}
				else if ( level == 4 )
				{
					wert =  script.feld4[z,y,x] ;
				}
				else if ( level == 5 )
				{
					wert =  script.feld5[y,x] ;
				}
				else if ( level == 6 )
				{
					wert =  script.feld6[z,y,x] ;
				}
				if ( wert == 0 )
				{
					wert = 11;
				}
				else if ( wert == 11 )
				{
					wert = 22;
				}
				else if ( wert == 22 )
				{
					wert = 33;
				}
				else if ( wert == 33 )
				{
					wert = 44;
				}
				else if ( wert == 44 )
				{
					wert = 0;
				}
				
				Data.SetTex( gameObject, wert );
				if ( level == 1 )
				{
					script.feld1[y,x] = wert;
				}
				else if ( level == 2 )
				{
					script.feld2[z,y,x] = wert;
				}
				else if ( level == 3 )
				{
					script.feld3[y,x] = wert;
				}
				else if ( level == 4 )
				{
					script.feld4[z,y,x] = wert;
				}
				else if ( level == 5 )
				{
					script.feld5[y,x] = wert;
				}
				else if ( level == 6 )
				{
					script.feld6[z,y,x] = wert;
				}
				script.Evaluation();
			}
		}
	}
}
