/*
 * Drives one grid cell that GameCrown creates. It enters from an offset along local x and keeps a
 * fixed height plus a short dip animation. A click forwards its grid coordinates to
 * GameCrown.Action. Start relies on CreateFeld having already set x, y, xScale and type, because
 * the dip table and the entry offset are built from them.
 */
using UnityEngine;

public class BrickCrown : MonoBehaviour 
{
	public int					x,y;
	public float				xScale;
	public float				yStart,zStart;
	public int					type;
	public int					index = -1;
	public GameCrown			script;
	
	public Vector3				target;
	public Transform			parent;
	
	private Vector3				screenPoint;
	private Vector3				offset;
	private Vector3				startPos;
	
	private float				smooth	= 17.0f;
	private int					scaleCnt;
	private float				timer;
	private float[]				scale = new float[8];
	private float[]				yy = new float[]{1.0f,1.1f, 1.2f, 1.3f, 1.4f, 1.3f, 1.2f, 1.1f};
	
	private bool				ani;
	// Use this for initialization
	void Start () 
	{
		parent = transform.parent;
		target = transform.position;
		
		if ( !parent )
		{
			print("Object has no parent");
		}
		script = parent.GetComponent<GameCrown>();
		if ( !script )
		{
			print("Parent has no EnemyData script");
		}
		
		scale[0] = xScale;
		scale[1] = xScale - xScale*0.05f;
		scale[2] = xScale - xScale*0.1f;
		scale[3] = xScale - xScale*0.05f;
		scale[4] = xScale;
		scale[5] = xScale + xScale*0.05f;
		scale[6] = xScale + xScale*0.1f;
		scale[7] = xScale + xScale*0.05f;
		
		// These values take effect, giving y offsets for xScale 1 of 0, -0.1, -0.2, -0.35, -0.4,
		// -0.35, -0.2 and +0.1 over the eight 0.02-second steps.
		scale[0] = xScale;
		scale[1] = xScale - xScale*0.1f;
		scale[2] = xScale - xScale*0.2f;
		scale[3] = xScale - xScale*0.35f;
		scale[4] = xScale - xScale*0.4f;
		scale[5] = xScale - xScale*0.35f;
		scale[6] = xScale - xScale*0.2f;
		scale[7] = xScale + xScale*0.1f;
		
		target = transform.localPosition;
		startPos = transform.localPosition;
		yStart = transform.localPosition.y;
		zStart = transform.localPosition.z;
		timer = 0;
		// Moves the cell (x+1)+(y+1) times 10 units along x, e.g. 20 for cell (0,0). target keeps
		// the laid-out spot, so FixedUpdate glides each cell back, and later cells start further
		// out.
		transform.localPosition = new Vector3(transform.localPosition.x + (y+1)*10 + (x+1) *10,transform.localPosition.y,transform.localPosition.z);
	}
	void Update () 
	{
		if ( ani )
		{
			timer += Time.deltaTime;
			if ( timer >= 0.02f )
			{
				timer = 0;
				scaleCnt++;
				if ( scaleCnt > 7 )
				{
					scaleCnt = 0;
					ani = false;
				}
			}
		}
		// Pins y and z every frame, so the lerp in FixedUpdate only moves x. scaleCnt 0 gives a
		// zero offset at rest.
		transform.localPosition = new Vector3(transform.localPosition.x,yStart + (scale[scaleCnt]-xScale),zStart+0.01f);
	}
	void	FixedUpdate()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, Time.deltaTime * smooth);
	}
	
	void OnMouseDown()
	{
		// Only cells created with type 0 respond. type never changes, so these cells stay
		// clickable after they are toggled.
		if ( type == 0 )
		{
			if ( script.action )
			{
				ani = true;
				scaleCnt = 0;
				script.Action(gameObject,index,x,y);
			}
		}
	}
}
