/*
 * Builds a fixed, ordered list of board squares as world positions on the plane y = -8.9.
 * MyGameWay only wraps one Vector3. makeGW fills the static myGW list and sets Created so callers
 * can tell the list exists. Indices 0–43 form the closed outer track, and 44–60 form the four
 * straight runs toward the centre.
 */
using UnityEngine;
using System.Collections.Generic;
public class MyGameWay
{
    /// <summary>
    /// A world position on the board where a piece is placed.
    /// </summary>
    public Vector3 positionCoords;
	public MyGameWay (Vector3 positionCoords)
	{
            this.positionCoords = positionCoords;
	}
}
public class MyGameWay4p
{
	static bool created = false;

	public static bool Created {
		get { return created; }
		set { created = value; }
	}

	public static List<MyGameWay> myGW { get; set; }

	/// <summary>
	/// Each call builds a new list, replacing any earlier one.
	/// </summary>
	public static void makeGW ()
	{	
		myGW = new List<MyGameWay> ();
		// Outer track: 44 squares, 11 per arm of the cross, starting on the left arm, with x and z
		// steps of about 0.7.
		myGW.Add (new MyGameWay (new Vector3 (-4.175f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-3.475f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.775f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.075f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-1.375f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.685f, -8.9f, 1.35f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.685f, -8.9f, 2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.685f, -8.9f, 2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.685f, -8.9f, 3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.685f, -8.9f, 4.025f)));
		// Index 10 is the middle square at the end of the top arm; the top run at indices 48–51
		// starts next to it.
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, 4.025f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, 4.025f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, 3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, 2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, 2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, 1.35f)));
		myGW.Add (new MyGameWay (new Vector3 (1.4f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (2.1f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (2.8f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (3.5f, -8.9f, 0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (4.2f, -8.9f, 0.67f)));
		// Index 21, the middle square of the right arm's end, sits next to the start of the run at
		// indices 52–55.
		myGW.Add (new MyGameWay (new Vector3 (4.2f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (4.2f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (3.5f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (2.8f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (2.1f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (1.4f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, -1.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, -2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, -2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, -3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.7f, -8.9f, -4.025f)));
		// Index 32, the middle square of the bottom arm's end, sits next to the start of the run
		// at indices 56–60.
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -4.025f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.7f, -8.9f, -4.025f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.7f, -8.9f, -3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.7f, -8.9f, -2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.7f, -8.9f, -2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (-0.7f, -8.9f, -1.35f)));
		myGW.Add (new MyGameWay (new Vector3 (-1.4f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.1f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.8f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-3.5f, -8.9f, -0.67f)));
		myGW.Add (new MyGameWay (new Vector3 (-4.2f, -8.9f, -0.67f)));
		// Index 43, the middle square of the left arm's end, sits next to index 0, closing the
		// loop, and next to the start of the run at indices 44–47.
		myGW.Add (new MyGameWay (new Vector3 (-4.2f, -8.9f, 0.0f)));
		// Left run, indices 44–47, along z = 0 with x rising from -3.475 toward the centre.
		myGW.Add (new MyGameWay (new Vector3 (-3.475f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.775f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (-2.075f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (-1.375f, -8.9f, 0.0f)));
		// Top run, indices 48–51, along x = 0 with z falling from 3.35.
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, 3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, 2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, 2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, 1.35f)));
		// Right run, indices 52–55, along z = 0 with x falling from 3.5.
		myGW.Add (new MyGameWay (new Vector3 (3.5f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (2.8f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (2.1f, -8.9f, 0.0f)));
		myGW.Add (new MyGameWay (new Vector3 (1.4f, -8.9f, 0.0f)));
		// Bottom run, indices 56–60, along x = 0 with z rising from -3.35.
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -3.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -2.675f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -2.0f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -1.35f)));
		myGW.Add (new MyGameWay (new Vector3 (0.0f, -8.9f, -1.35f)));
		created = true;
		}		
	}
