/*
 * Each click steps a cube's value in CreateGrid6.feld42 at [z,y,x] through 0, 11, 22, 33, 44 and
 * back to 0, updates its texture and reruns Evaluation. Fixed cubes ignore clicks, and any other
 * value is written back unchanged.
 */
using UnityEngine;

public class Click41 : MonoBehaviour 
{
	public	CreateGrid6				script;
	public int						z,x,y;
	public bool						fix;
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
		if ( !fix )
		{
			if ( script.action )
			{
				int		wert = script.feld42[z,y,x];
				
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
				script.feld42[z,y,x] = wert;
				script.Evaluation();
			}
		}
	}
}
