/*
 * Splits a text asset into lines at Awake and returns them by 1-based number, where 0 means no
 * text.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class NpcTextFactory : MonoBehaviour {
	public TextAsset npcTextFile;

	private string[] npcText;

	private void Awake() {
		List<String> separators = new List<String>(){"\n"};
		npcText = npcTextFile.text.Split(separators.ToArray(), StringSplitOptions.None);
	}

	public string GetText(int npcTextNumber) {
		if (npcTextNumber == 0) {
			return string.Empty;
		}

		// Number 1 returns the first line.
		return npcText[npcTextNumber - 1];
	}
}
