/*
 * Parses a text asset into Cutscene objects in Awake and hands them out by id. The text is split
 * into blocks on "---". Within a block, each "key: value" line either sets a cutscene field or,
 * after a "part" line, adds data to the current CutscenePart. A part is appended to the cutscene
 * when the next part starts or the block ends, so parts keep file order. Floats are parsed with
 * the invariant culture, so decimals use a dot.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CutsceneFactory : MonoBehaviour {
	/// <summary>
	/// Read once in Awake.
	/// </summary>
	public TextAsset dataFile;

	private List<Cutscene> cutscenes = new List<Cutscene>();

	/// <summary>
	/// Parsing here, before any Start runs, lets other components call GetCutscene from their own
	/// Start.
	/// </summary>
	void Awake() {
		// parse text to create cutscenes
		List<string> headers = new List<string>{"---"};
		// RemoveEmptyEntries drops zero-length blocks, such as the one before a leading "---". A
		// block holding only newlines still becomes a Cutscene with no id and no parts.
		string[] cutsceneStrings = dataFile.text.Split(headers.ToArray(), System.StringSplitOptions.RemoveEmptyEntries);

		CutscenePart currentCutscenePart = null;

		foreach (string cutsceneString in cutsceneStrings) {
			Cutscene cutscene = new Cutscene();

			// Reset per block, so a part never carries over into the next cutscene.
			currentCutscenePart = null;
			
			// Split the cutscene string response into different lines
			string[] lines = cutsceneString.Split('\n');

			foreach (string line in lines) {
				// Stripping \r makes files with Windows line endings parse the same as ones with
				// plain newlines.
				string currentLine = line.Replace("\r", string.Empty);

				// Split takes every colon, so only the text between the first and second colon is
				// kept as the value.
				string[] keyAndValues = currentLine.Split(':');

				// Blank lines and lines without a colon are skipped, so a part header must be
				// written "part:".
				if (keyAndValues.Length == 1) {
					continue;
				}

				keyAndValues[1] = keyAndValues[1].Trim();
				keyAndValues[0] = keyAndValues[0].Trim();
				
				// PARENT CUTSCENE
				if (keyAndValues[0] == "id") {
					cutscene.id = keyAndValues[1];
				}
				if (keyAndValues[0] == "map") {
					cutscene.map = keyAndValues[1];	
				}
				if (keyAndValues[0] == "music") {
					cutscene.music = keyAndValues[1];	
				}
				if (keyAndValues[0] == "replaySpawnId") {
					cutscene.replaySpawnId = int.Parse(keyAndValues[1]);
				}
				// For example, "cameraPosition: 3.5 -2" gives (3.5, -2, -10). The z value is
				// always -10.
				if (keyAndValues[0] == "cameraPosition") {
					string[] pieces = keyAndValues[1].Split(' ');
					cutscene.cameraPosition.x = float.Parse(pieces[0], CultureInfo.InvariantCulture);
					cutscene.cameraPosition.y = float.Parse(pieces[1], CultureInfo.InvariantCulture);
					cutscene.cameraPosition.z = -10;
				}
				if (keyAndValues[0] == "cameraSize") {
					string[] pieces = keyAndValues[1].Split(' ');
					cutscene.cameraSize = float.Parse(pieces[0], CultureInfo.InvariantCulture);
				}
				
				// PARENT CUTSCENE PART
				if (keyAndValues[0] == "part") {
					if (currentCutscenePart != null) {
						cutscene.parts.Add(currentCutscenePart);
					}
					currentCutscenePart = new CutscenePart();
				}
				if (keyAndValues[0] == "secondsLong") {
					currentCutscenePart.secondsLength = float.Parse(keyAndValues[1], CultureInfo.InvariantCulture);	
				}
				if (keyAndValues[0] == "screenShakeIntensity") {
					currentCutscenePart.screenShakeIntensity = float.Parse(keyAndValues[1], CultureInfo.InvariantCulture);	
				}
				if (keyAndValues[0] == "fadeToBlackTime") {
					currentCutscenePart.fadeToBlackTime = float.Parse(keyAndValues[1], CultureInfo.InvariantCulture);	
				}

				// CHILD SPAWN DATA
				if (keyAndValues[0] == "spawn") {
					CutsceneSpawnData cutsceneSpawnData = new CutsceneSpawnData();

					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							cutsceneSpawnData.cutsceneObjectId = int.Parse(p[1]);
						}
						if (p[0] == "spawnId") {
							cutsceneSpawnData.spawnId = int.Parse(p[1]);
						}
						if (p[0] == "animation") {
							cutsceneSpawnData.animation = p[1];
						}
						if (p[0] == "name") {
							cutsceneSpawnData.name = p[1];
						}
					}

					currentCutscenePart.spawnData.Add(cutsceneSpawnData);
				}

				// CHILD ANIMATE DATA 
				if (keyAndValues[0] == "animate") {
					CutsceneAnimateData cutsceneAnimateData = new CutsceneAnimateData();

					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							cutsceneAnimateData.attachToId = int.Parse(p[1]);
						}
						if (p[0] == "animation") {
							cutsceneAnimateData.animation = p[1];
						}
						// The presence of runOnce alone sets isRepeating to false, and its value
						// is never read.
						if (p[0] == "runOnce") {
							cutsceneAnimateData.isRepeating = false;
						}
					}
					
					currentCutscenePart.animateData.Add(cutsceneAnimateData);
				}

				// CHILD PARTICLE DATA 
				if (keyAndValues[0] == "particle") {
					CutsceneParticleData cutsceneParticleData = new CutsceneParticleData();
				
					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "attachToId") {
							cutsceneParticleData.attachToId = int.Parse(p[1]);
						}
						if (p[0] == "spawnId") {
							cutsceneParticleData.spawnId = int.Parse(p[1]);
						}
						if (p[0] == "name") {
							cutsceneParticleData.particle = p[1];
						}
					}
					
					currentCutscenePart.particleData.Add(cutsceneParticleData);
				}

				// CHILD REVERT ANIMATE INITIAL STATE 
				if (keyAndValues[0] == "revertToInitialSprite") {
					// With no id pair, 0 is added.
					int id = 0;
				
					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							id = int.Parse(p[1]);
						}
					}
					
					currentCutscenePart.revertToInitialSprite.Add(id);
				}

				// CHILD MOVEMENT DATA
				if (keyAndValues[0] == "move") {
					CutsceneMovementData cutsceneMovementData = new CutsceneMovementData();

					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							cutsceneMovementData.cutsceneObjectId = int.Parse(p[1]);	
						}
						if (p[0] == "angle") {
							cutsceneMovementData.angleDirection = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "speed") {
							cutsceneMovementData.speed = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "turnToId") {
							cutsceneMovementData.turnToId = int.Parse(p[1]);
						}
						if (p[0] == "moveToId") {
							cutsceneMovementData.moveToId = int.Parse(p[1]);
						}
					}
					
					currentCutscenePart.movementData.Add(cutsceneMovementData);
				}

				// CHILD TEXT DATA
				if (keyAndValues[0] == "text") {
					CutsceneTextData cutsceneTextData = new CutsceneTextData();

					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "attachToId") {
							cutsceneTextData.attachToId = int.Parse(p[1]);
						}
						if (p[0] == "name") {
							cutsceneTextData.name = p[1];
						}
						if (p[0] == "portrait") {
							cutsceneTextData.portrait = p[1];
						}
						if (p[0] == "text") {
							// The text is the whole remainder after the first "text=", commas
							// included. For example, "name=Ro, text=Wait, stop" gives "Wait,
							// stop". Pairs placed after text are still parsed and also end up
							// inside the text.
							cutsceneTextData.text = keyAndValues[1].Remove(0, keyAndValues[1].IndexOf("text=") + 5);
						}
						if (p[0] == "angle") {
							cutsceneTextData.angleDirection = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "speed") {
							cutsceneTextData.speed = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "offsetX") {
							cutsceneTextData.offset.x = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "offsetY") {
							cutsceneTextData.offset.y = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
					}

					currentCutscenePart.textData.Add(cutsceneTextData);
				}

				// FREE TEXT DATA
				if (keyAndValues[0] == "freeText") {
					CutsceneFreeTextData cutsceneFreeTextData = new CutsceneFreeTextData();
					
					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "text") {
							// Same rule as the text data: everything after "text=" is kept, while
							// time is read as its own pair.
							cutsceneFreeTextData.text = keyAndValues[1].Remove(0, keyAndValues[1].IndexOf("text=") + 5);
						}
						if (p[0] == "time") {
							cutsceneFreeTextData.timeBeforeClosable = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
					}
					
					currentCutscenePart.freeTextData.Add(cutsceneFreeTextData);
				}

				// CHILD DESTROY DATA
				if (keyAndValues[0] == "destroy") {
					// Each id pair adds one entry, so "id=3, id=4" lists both.
					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							currentCutscenePart.destroyData.Add(int.Parse(p[1]));
						}
					}
				}

				// CHILD SET PROPERTY ACTIVE DATA
				if (keyAndValues[0] == "toggle") {
					string[] pieces = keyAndValues[1].Split(',');
					CutsceneToggleData cutsceneToggleData = new CutsceneToggleData();
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							cutsceneToggleData.cutsceneObjectId = int.Parse(p[1]);
						}
						if (p[0] == "silent") {
							// bool.Parse accepts true or false in any letter case and throws on
							// anything else.
							cutsceneToggleData.isSilent = bool.Parse(p[1]);
						}
					}
					currentCutscenePart.toggleData.Add(cutsceneToggleData);
				
				}

				// CHILD SET SOUND DATA
				if (keyAndValues[0] == "sound") {
					// One sound per part; a later sound line replaces an earlier one.
					currentCutscenePart.sound = keyAndValues[1];
				}
				// CHILD SET Looping SOUND DATA
				if (keyAndValues[0] == "loopingSound") {
					currentCutscenePart.loopingSound = keyAndValues[1];
				}

				// CHILD position data
				if (keyAndValues[0] == "setPosition") {
					CutsceneSetPositionData cutsceneSetPositionData = new CutsceneSetPositionData();
					
					string[] pieces = keyAndValues[1].Split(',');
					foreach (string piece in pieces) {
						string[] p = piece.Trim().Split('=');
						if (p[0] == "id") {
							cutsceneSetPositionData.cutsceneObjectId = int.Parse(p[1]);	
						}
						if (p[0] == "positionX") {
							cutsceneSetPositionData.position.x = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
						if (p[0] == "positionY") {
							cutsceneSetPositionData.position.y = float.Parse(p[1], CultureInfo.InvariantCulture);
						}
					}
					
					currentCutscenePart.setPositionData.Add(cutsceneSetPositionData);
				}

			} // For each line
			// The last part of a block has no following part line to flush it, so it is added
			// here.
			if (currentCutscenePart != null) {
				cutscene.parts.Add(currentCutscenePart);
			}
			// Added even without an id, in which case GetCutscene can never match it.
			cutscenes.Add(cutscene);
		} // For each cutscene
	} // End Awake
	
	/// <summary>
	/// Returns the first cutscene with this id, or null when none matches.
	/// </summary>
	public Cutscene GetCutscene(string id) {
		return cutscenes.Find(x => x.id == id);
	}
}
