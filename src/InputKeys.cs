/*
 * Turns Rewired's held state for player 0 into one-frame press events for seven inputs.
 * Globals.LateUpdate calls LateUpdate once per frame. That call flags an input as pressed when it
 * is held now but was not held at the previous call, then records the current held state. Up, Down
 * and the other press queries return those flags until the next call.
 */
using UnityEngine;
using Rewired;

// A static class to help me access input across all classes using Rewired
public static class InputKeys
{
	/// <summary>
	/// Slots 0 to 6 are up, down, left, right, accept, cancel and menu, in the same order in both
	/// arrays.
	/// </summary>
	static bool[] isPressedThisFrame = new bool [7];
	static bool[] wasPressedLastFrame = new bool [7];
	
	public static void LateUpdate ()
	{
		// Flags are cleared first, so a press lasts exactly one frame even while the input stays
		// held.
		for (int i = 0; i < isPressedThisFrame.Length; i++)
		{
			isPressedThisFrame[i] = false;
		}
		
		
		if ((UpHeld ()) && !wasPressedLastFrame [0])
		{
			isPressedThisFrame[0] = true;
		}
		
		if ((DownHeld ()) && !wasPressedLastFrame [1])
		{
			isPressedThisFrame[1] = true;
		}
		
		if ((LeftHeld ()) && !wasPressedLastFrame [2])
		{
			isPressedThisFrame[2] = true;
		}
		
		if ((RightHeld ()) && !wasPressedLastFrame [3])
		{
			isPressedThisFrame[3] = true;
		}
		
		if ((AcceptHeld ()) && !wasPressedLastFrame [4])
		{
			isPressedThisFrame[4] = true;
		}
		
		if ((CancelHeld ()) && !wasPressedLastFrame [5])
		{
			isPressedThisFrame[5] = true;
		}
		
		if ((MenuHeld ()) && !wasPressedLastFrame [6])
		{
			isPressedThisFrame[6] = true;
		}
		
		wasPressedLastFrame[0] = UpHeld ();
		wasPressedLastFrame[1] = DownHeld ();
		wasPressedLastFrame[2] = LeftHeld ();
		wasPressedLastFrame[3] = RightHeld ();
		wasPressedLastFrame[4] = AcceptHeld ();
		wasPressedLastFrame[5] = CancelHeld ();
		wasPressedLastFrame[6] = MenuHeld ();
	}

	// Counts whatever is held now as held last frame too, so the next Update doesn't read it as
	// a press: for handlers that leave a scene on a press.
	public static void MarkPressSeen ()
	{
		for (int i = 0; i < wasPressedLastFrame.Length; i++)
		{
			wasPressedLastFrame[i] = true;
		}
	}
	
	// returns true if up was pressed this frame
	public static bool Up ()
	{
		return isPressedThisFrame[0];
	}

	public static bool UpHeld ()
	{
		// Any positive value on the axis counts as up, and DownHeld uses the negative side of the
		// same axis.
		return ReInput.players.GetPlayer (0).GetAxis ("Vertical Movement") > 0.0f;
	}

	public static bool Down ()
	{
		return isPressedThisFrame[1];
	}

	public static bool DownHeld ()
	{
		return ReInput.players.GetPlayer (0).GetAxis ("Vertical Movement") < 0.0f;
	}

	public static bool Left ()
	{
		return isPressedThisFrame[2];
	}

	public static bool LeftHeld ()
	{
		return ReInput.players.GetPlayer (0).GetAxis ("Horizontal Movement") < 0.0f;
	}

	public static bool Right ()
	{
		return isPressedThisFrame[3];
	}

	public static bool RightHeld ()
	{
		return ReInput.players.GetPlayer (0).GetAxis ("Horizontal Movement") > 0.0f;
	}

	
	public static bool Accept ()
	{
		return isPressedThisFrame [4];
	}
	
	public static bool AcceptHeld ()
	{
		return ReInput.players.GetPlayer (0).GetButton ("Accept");
	}

	
	public static bool Cancel ()
	{
		return isPressedThisFrame [5];
	}
	
	public static bool CancelHeld ()
	{
		return ReInput.players.GetPlayer (0).GetButton ("Cancel");
	}

	
	public static bool Menu ()
	{
		return isPressedThisFrame [6];
	}
	
	public static bool MenuHeld ()
	{
		return ReInput.players.GetPlayer (0).GetButton ("Menu");
	}
}
