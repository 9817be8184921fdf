/*
 * Serves audio clips by exact name, plus two timing tables read from text assets at Awake: windup
 * seconds per sound and seconds between footsteps per player class. Each line reads key=value and
 * is parsed with invariant culture.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Globalization;

public class SoundFactory : MonoBehaviour {
	public List<AudioClip> data;
	public TextAsset soundWindupTimesFile;
	public Dictionary<string, float> windupTime = new Dictionary<string, float>();
	public TextAsset footstepTimesFile;
	public Dictionary<PlayerClass, float> timeBetweenFootsteps = new Dictionary<PlayerClass, float>();

	public AudioClip GetSound(string name) {
		if(name == null) { return null; }

		// This match is exact and case-sensitive; null entries in the list are skipped.
		var sound = data.FirstOrDefault(x => x != null && x.name == name);
		if (sound == null) { Debug.Log("SOUND NOT FOUND: " + name); }
		return sound;
	}

	public float GetSoundWindupTime(string name) {
		float windupTimeVal = 0;
		// A sound without a windup entry gets 0.
		windupTime.TryGetValue(name, out windupTimeVal);
		
		return windupTimeVal;
	}

	public float GetTimeBetweenFootsteps(PlayerClass playerClass) {
		// A class missing from the footstep file throws KeyNotFoundException.
		return timeBetweenFootsteps[playerClass];
	}

	private void Awake() {
		string[] soundTimes = soundWindupTimesFile.text.Split('\n');
		foreach (string s in soundTimes) {
			// Blank lines, such as a trailing newline, are skipped.
			if(string.IsNullOrEmpty(s.Trim())) { continue; }
			string[] timing = s.Split('=');
			windupTime.Add(timing[0], float.Parse(timing[1], CultureInfo.InvariantCulture));
		}

		string[] footstepTimes = footstepTimesFile.text.Split('\n');
		foreach (string s in footstepTimes) {
			if(string.IsNullOrEmpty(s.Trim())) { continue; }
			string[] timing = s.Split('=');
			timeBetweenFootsteps.Add((PlayerClass)Enum.Parse(typeof(PlayerClass), timing[0]), float.Parse(timing[1], CultureInfo.InvariantCulture));
		}
	}
}
