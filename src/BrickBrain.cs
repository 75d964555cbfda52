/*
 * Scales a clickable brick to 80% in x and z while the mouse is held and passes its type to the
 * GameBrain on the brick's grandparent, but only while that script's action flag is set.
 */
using UnityEngine;

public class BrickBrain : MonoBehaviour 
{
	public int						type;
	public GameObject				main;
	public GameBrain				script;
	
	private Vector3					scale;
	// Use this for initialization
	void Start () 
	{
		scale = transform.localScale;
		Transform parent = transform.parent.parent;
		if ( !parent )
		{
			print("Object has no parent");
		}
		script = parent.GetComponent<GameBrain>();
		if ( !script )
		{
			print("Parent has no EnemyData script");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnMouseDown()
	{
        Debug.Log("Pressed left click. "+type);
		if ( script.action )
		{
			transform.localScale = new Vector3(scale.x*0.8f,scale.y,scale.z*0.8f);
			script.Action(type);
		}		
	}
	void OnMouseUp()
	{
		transform.localScale = new Vector3(scale.x,scale.y,scale.z);

	}	
}
