/*
 * Rot steps a column or row index through a 4x4 table of Euler orientations, wrapping at the ends,
 * and sets a target rotation; Update then eases the local rotation toward that target each frame.
 */
using UnityEngine;

public class Rotate2 : MonoBehaviour {

	public int pointerX;
	public int pointerY;
    private float zeit = 0;
    private Quaternion target;
    public int click = 0;
    private float pointer_x;
    private float pointer_y;
    private float pointer_x2;
    private float pointer_y2;

    /// <summary>
    /// Rows are chosen by pointerY and columns by pointerX, and each entry holds X, Y and Z angles
    /// in degrees.
    /// </summary>
    private float[,,] matrix = { 
        { { 0, 0, 0 }, { 0, 90, 0 }, { 0, 180, 0 }, { 0, 270, 0 } },
        { { 90, 0, 0 }, { 0, 90, 90 }, { -90, 180, 0 }, { 0, 270, -90} },
        { { 180, 0, 0 }, { 0, 90, 180 }, { -180, 180, 0 }, { 0, 270, -180} },
        { { 270, 0, 0 }, { 0, 90, 270 }, { -270, 180, 0 }, { 0, 270, -270} }
    };

	void Update () {
        zeit = zeit + 1 * Time.deltaTime;
        if (zeit >= 2) {
            zeit = 0;
        }

        // Each frame closes a fixed share (deltaTime times 2) of the remaining gap, so the turn
        // slows down as it nears the target.
        transform.localRotation = Quaternion.Lerp(transform.localRotation, target, Time.deltaTime * 2.0f);
	}

    public void Rot(int para) {
        if (para == 0) 
        {
            pointerX = pointerX + 1;
        } 
        else if (para == 1) 
        {
            pointerY = pointerY + 1;
        }

        // Both indices wrap using GetLength(0), which is 4, so pointerX 3 stepped to 4 becomes 0.
        if (pointerX > matrix.GetLength(0) - 1) 
        {
            pointerX = 0;
        }

        if (pointerX < 0)
        {
            pointerX = matrix.GetLength(0) - 1; ;
        }

        if (pointerY > matrix.GetLength(0) - 1)
        {
            pointerY = 0;
        }

        if (pointerY < 0)
        {
            pointerY = matrix.GetLength(0) - 1;
        }

        // For example, pointerY 2 and pointerX 1 give Euler(0, 90, 180).
        target = Quaternion.Euler(matrix[pointerY, pointerX, 0], matrix[pointerY, pointerX, 1], matrix[pointerY, pointerX, 2]);
    }
}
