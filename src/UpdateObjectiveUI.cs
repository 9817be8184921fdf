/*
 * Shows the current objective text. Each frame it works out an objective number from
 * Globals.currentMission and the cutscenes already played, and when that number changes, it
 * updates the text, turns on particle emission and plays the ObjectiveSuccess sound. The particle
 * object is moved up to the grandparent of this UI object. While emission is on, it is placed each
 * frame at a screen point near the bottom-right corner.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateObjectiveUI : MonoBehaviour {

	private Globals globals;
	private int curObjective;
	private Text text;
	private ParticleSystem particles;
	private Camera _camera;

	void Start () 
	{
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		curObjective = FindCurrentObjective();
		// Emission is off at start, so loading a scene does not count as a new objective.
		particles = transform.FindChild("Objective Particles").GetComponent<ParticleSystem>();
		particles.enableEmission = false;

		text = transform.FindChild("Objective").GetComponent<Text>();
		text.text = GetObjectiveText(curObjective);
		// The particles move out from under this object, so their world position can be set freely
		// in Update.
		particles.transform.SetParent(transform.parent.parent);

		_camera = GameObject.Find("Main Camera").GetComponent<Camera>();
	}
	
	void Update () 
	{
		int objective = FindCurrentObjective();
		if(objective != curObjective)
		{
			curObjective = objective;
			text.text = GetObjectiveText(objective);
			particles.enableEmission = true;

			GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound("ObjectiveSuccess");
		}

		if(particles.enableEmission)
		{
			// The screen point sits 100 pixels from the right edge and 50 from the bottom. A depth
			// of 0 puts it on the camera's plane.
			particles.transform.position = _camera.ScreenToWorldPoint(new Vector3(Screen.width - 100, 50, 0));
		}
	}

	/// <summary>
	/// Numbers fall in the bands 0 to 6, 30 to 34, 40 to 48 and 50 to 52, plus 999, which reuses
	/// the text of objective 3. Any other number gives an empty string.
	/// </summary>
	private string GetObjectiveText(int objectiveNum)
	{
		if(objectiveNum == 0) return "Enter the energy tower";
		if(objectiveNum == 1) return "Go to the top of the tower to charge the Energy Crystals";
		if(objectiveNum == 2) return "Escape from the tower";
		if(objectiveNum == 3) return "Go to the communication center to talk to Quade";
		if(objectiveNum == 4) return "Go to the barracks and sleep";
		if(objectiveNum == 5) return "Go back to the communication center to talk to Quade";
		if(objectiveNum == 6) return "Go north through the forest and capture Kenton";

		if(objectiveNum == 30) return "Sneak into the camp and find out what's going on";
		if(objectiveNum == 31) return "Retreat and regroup outside the enemy camp";
		if(objectiveNum == 32) return "Find people to trade with";
		if(objectiveNum == 33) return "Go talk to Haylee";
		if(objectiveNum == 34) return "Break through the camp and find the Artifact";

		if(objectiveNum == 40) return "Head to the nearby town";
		if(objectiveNum == 41) return "Go to the Elder's house";
		if(objectiveNum == 42) return "Go visit Tyse";
		if(objectiveNum == 43) return "Use the drill to find Goliath";
		if(objectiveNum == 44) return "Enter Goliath";
		if(objectiveNum == 45) return "Find the Artifact";
		if(objectiveNum == 46) return "Disable the Core";
		if(objectiveNum == 47) return "Get to the Exit";
		if(objectiveNum == 48) return "Go visit Justin's grave";

		if(objectiveNum == 50) return "Go to Hightown";
		if(objectiveNum == 51) return "Talk to the Elders";
		if(objectiveNum == 52) return "Find an escape pod";

		if(objectiveNum == 999) return "Go to the communication center to talk to Quade";

		return string.Empty;
	}

	/// <summary>
	/// Each check can overwrite the one before it. The result is the last matching cutscene in the
	/// list, whatever order the cutscenes were actually played in.
	/// </summary>
	private int FindCurrentObjective()
	{
		// Mission 1
		int objective = 0;
		if(globals.cutscenesPlayed.Contains("opening")) objective = 1;
		if(globals.cutscenesPlayed.Contains("energy collection")) objective = 2;
		if(globals.cutscenesPlayed.Contains("back to camp")) objective = 3;
		if(globals.cutscenesPlayed.Contains("intro mission debriefing")) objective = 4;
		if(globals.cutscenesPlayed.Contains("wake up")) objective = 5;

		if(globals.cutscenesPlayed.Contains("training complete")) objective = 6;

		// Mission 2
		if(globals.currentMission == 3)
		{
			objective = 30;
			if(globals.cutscenesPlayed.Contains("Capturing Pillar")) objective = 31;
			if(globals.cutscenesPlayed.Contains("After Meeting Haylee")) objective = 32;
			if(globals.cutscenesPlayed.Contains("After Trading")) objective = 33;
			if(globals.cutscenesPlayed.Contains("Pillar Attacks")) objective = 34;
		}

		// Mission 3
		if(globals.currentMission == 4)
		{
			objective = 40;
			if(globals.cutscenesPlayed.Contains("Adara's Return")) objective = 41;
			if(globals.cutscenesPlayed.Contains("Tyse and the Elder")) objective = 42;
			if(globals.cutscenesPlayed.Contains("Talk with Tyse")) objective = 43;
			if(globals.cutscenesPlayed.Contains("Race to Goliath")) objective = 44;
			if(globals.cutscenesPlayed.Contains("Randy at Goliath entrance")) objective = 45;
			if(globals.cutscenesPlayed.Contains("Goliath Activated")) objective = 46;
			if(globals.cutscenesPlayed.Contains("Goliath Core Initializing")) objective = 47;
			if(globals.cutscenesPlayed.Contains("Goliath Defeated")) objective = 48;
		}

		// Mission 4
		if(globals.currentMission == 5)
		{
			objective = 50;
			if(globals.cutscenesPlayed.Contains("Hightown Entrance")) objective = 51;
			if(globals.cutscenesPlayed.Contains("Hightown Command")) objective = 52;
		}

		// Mission 999 overrides every cutscene check.
		if(globals.currentMission == 999) objective = 999;

		return objective;
	}
}
