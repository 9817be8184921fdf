/*
 * A switch that PuzzleDoor reads through isOn and resets through Reset. A non-silent Activate
 * plays the switch-on animation, which Start loads paused, and the sound. Update then waits until
 * the renderer shows the switchOn sprite before DoActivate sets isOn and saves switchId in
 * Globals, except in cutscenes. A silent Activate, used by Start when the id is already saved,
 * skips the animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleSwitch:MonoBehaviour
{
	public int switchId;
	public AudioClip switchToggleSound;
	public Sprite switchOn;
	public Sprite switchOff;

	public string switchOnAnimation;

	public bool isOn;

	private bool isActivating;

	private Globals globals;
	private MusicSFXManager musicSfxManager;

	private SpriteAnimation spriteAnimation;

	[HideInInspector]
	public bool isCutscene = false;

	void Start()
	{
		isActivating = false;
		globals = GameObject.Find ("Globals").GetComponent<Globals> ();
		musicSfxManager = GameObject.Find ("GlobalData").GetComponent<MusicSFXManager> ();

		spriteAnimation = GetComponent<SpriteAnimation>();
		spriteAnimation.isLooping = false;
		spriteAnimation.Load (switchOnAnimation);
		spriteAnimation.PauseAnimation (true);

		if (globals.switchIdsOn.Contains (switchId))
		{
			Activate(true);
		}
	}

	public void Activate(bool silent = false)
	{
		// Ignores calls while the switch is already on or still animating toward on.
		if (!isOn && !isActivating)
		{
			if (silent)
			{
				DoActivate(silent);
			}
			else
			{
				spriteAnimation.UnpauseAnimation();

				// With no animation name, the sprite is set directly, so Update completes
				// activation on the next frame.
				if (string.IsNullOrEmpty(switchOnAnimation))
				{
					GetComponent<SpriteRenderer> ().sprite = switchOn;
				}
				if (switchToggleSound != null)
					musicSfxManager.PlaySound (switchToggleSound);


				isActivating = true;
			}
		}
	}

	void Update()
	{
		if (isActivating)
		{
			// Completion depends on the animation ending on the switchOn sprite; if it never shows
			// that sprite, the switch never turns on.
			if (GetComponent<SpriteRenderer>().sprite == switchOn)
			{
				DoActivate();
				isActivating = false;
			}
		}
	}
	
	private void DoActivate(bool silent = false)
	{
		GetComponent<SpriteRenderer>().sprite = switchOn;
		// The Contains check keeps switchId from being listed twice, so the single Remove in Reset
		// is enough.
		if (!isCutscene && !globals.switchIdsOn.Contains(switchId))
		{
			globals.switchIdsOn.Add(switchId);
		}
		isOn = true;
	}

	public void Reset()
	{
		if (switchToggleSound != null)
			musicSfxManager.PlaySound (switchToggleSound);

		// With an animation, the on animation plays backward instead of swapping to the off
		// sprite.
		if (string.IsNullOrEmpty(switchOnAnimation))
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = switchOff;
		}
		else
		{
			spriteAnimation.PlayReverseOnce();
		}
		isOn = false;
		globals.switchIdsOn.Remove (switchId);
	}

}
