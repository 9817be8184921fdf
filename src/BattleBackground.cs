/*
 * Picks the battle backdrop once, two frames after this component starts updating. The choice
 * comes from the enemy name stored on BattleManager; Outlaw Ambusher also checks the current map.
 * The first child of backgrounds whose name matches is used, falling back to Dirt. That backdrop
 * is activated and its four corner sprites are pinned to the screen corners.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleBackground : MonoBehaviour
{
	public List<GameObject> backgrounds;

	private int ticksUntilLoad = 2;
	
	void Update()
	{
		if(ticksUntilLoad > 0)
		{
			ticksUntilLoad--;
			return;
		}

		// Destroy takes effect after this frame, so the rest of the method still runs once and
		// never again.
		Destroy(this);

		GameObject go = null;

		string enemyName = GameObject.Find("BattleManager").GetComponent<BattleManager>().enemyRanInto;
		if(enemyName == "battleTutorial" || enemyName == "Securibot" ||
			enemyName == "securibot first boss" || enemyName == "bandit leader boss")
		{
			go = backgrounds.Find(x => x.name == "Concrete");
		}

		Globals globals = GameObject.Find("Globals").GetComponent<Globals>(); 
		if(enemyName == "Snake" || enemyName == "forest ambush boss")
		{
			go = backgrounds.Find(x => x.name == "Grass");
		}

		if(enemyName == "Outlaw Ambusher")
		{
			// The Outlaw Ambusher gets grass only on a map whose name contains "forest".
			if(globals.currentMap.Contains ("forest"))
			{
				go = backgrounds.Find(x => x.name == "Grass");
			}
			else
			{
				go = backgrounds.Find(x => x.name == "Dirt");
			}
		}

		if(enemyName == "Outlaw Mech" || enemyName == "Kenton Merc" )
		{
			go = backgrounds.Find(x => x.name == "Dirt");
		}


		// Any enemy name not listed above falls back to Dirt.
		if(go == null)
		{
			go = backgrounds.Find(x => x.name == "Dirt");
		}

		go.SetActive(true);

		//Set Each corner
		Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		Transform imageTopLeft = go.transform.FindChild("topleft");
		Transform imageTopRight = go.transform.FindChild("topright");
		Transform imageBottomLeft = go.transform.FindChild("bottomleft");
		Transform imageBottomRight = go.transform.FindChild("bottomright");

		Sprite mysprite;
		Vector3 p;

		//TopLeft
		mysprite = imageTopLeft.GetComponent<SpriteRenderer>().sprite;
		// Each corner's screen point is turned into world space with z forced to 0.
		p = mainCamera.ScreenToWorldPoint(new Vector2(0,Screen.height));
		p.z = 0.0f;
		imageTopLeft.position = p;

		//TopRight
		mysprite = imageTopRight.GetComponent<SpriteRenderer>().sprite;
		p = mainCamera.ScreenToWorldPoint(new Vector2(Screen.width,Screen.height));
		p.z = 0.0f;
		imageTopRight.position = p;

		//BottomLeft
		mysprite = imageBottomLeft.GetComponent<SpriteRenderer>().sprite;
		p = mainCamera.ScreenToWorldPoint(new Vector2(0,0));
		p.z = 0.0f;
		imageBottomLeft.position = p;

		//BottomRight
		mysprite = imageBottomRight.GetComponent<SpriteRenderer>().sprite;
		p = mainCamera.ScreenToWorldPoint(new Vector2(Screen.width, 0));
		p.z = 0.0f;
		imageBottomRight.position = p;


	}
	private void GetWidthHeightOfSprite(Sprite sprite, out float width, out float height)
	{
		// Half the size in pixels; for example, 64 pixels per unit and bounds of 2 give 64.
		width = sprite.pixelsPerUnit * sprite.bounds.size.x * 0.5f;
		height = sprite.pixelsPerUnit * sprite.bounds.size.y* 0.5f;
	}
}
