/*
 * Plain data classes that describe a cutscene as a list of timed parts. Each part holds sounds,
 * effects and per-object action lists, which CutsceneManager applies when it reaches that part.
 * Objects are named by integer cutscene object ids and spawn points by spawn ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class CutsceneMovementData {
	public int cutsceneObjectId;
	public float speed;
	public float angleDirection;
	public int turnToId;
	public int moveToId;
}

public class CutsceneParticleData {
	public string particle;
	public int attachToId;
	/// <summary>
	/// Used for placement only when attachToId is 0 or less.
	/// </summary>
	public int spawnId;
}

public class CutsceneSetPositionData {
	public int cutsceneObjectId;
	public Vector3 position;
}

public class CutsceneSpawnData {
	public string name;
	public string animation;
	public int spawnId;
	public int cutsceneObjectId;
}

public class CutscenePart {
	public string sound;
	public string loopingSound;
	public float screenShakeIntensity;
	public float fadeToBlackTime;

	/// <summary>
	/// Seconds the part lasts when it shows no text; CutsceneManager copies it into its countdown
	/// when the part starts.
	/// </summary>
	public float secondsLength = 1;
	public List<CutsceneMovementData> movementData = new List<CutsceneMovementData>();
	public List<CutsceneTextData> textData = new List<CutsceneTextData>();
	public List<CutsceneFreeTextData> freeTextData = new List<CutsceneFreeTextData>();
	public List<CutsceneSetPositionData> setPositionData = new List<CutsceneSetPositionData>();
	public List<CutsceneSpawnData> spawnData = new List<CutsceneSpawnData>();
	public List<CutsceneAnimateData> animateData = new List<CutsceneAnimateData>();
	public List<CutsceneParticleData> particleData = new List<CutsceneParticleData>();
	/// <summary>
	/// Cutscene object ids whose SpriteAnimation the manager pauses; each id must be in its object
	/// table.
	/// </summary>
	public List<int> revertToInitialSprite = new List<int>();
	/// <summary>
	/// Cutscene object ids the manager destroys and removes from its table as the part begins.
	/// </summary>
	public List<int> destroyData = new List<int>();
	public List<CutsceneToggleData> toggleData = new List<CutsceneToggleData>();
}
