/*
 * When clicked, saves either to the path in this row's Filename child or, if there is none, to a
 * new numbered file in the saves folder. It then plays the save sound and rebuilds the save list
 * through MenuGetSaveFiles.Load.
 */
using System.Linq;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class MenuDoSave : MonoBehaviour
{

	public AudioClip soundOnSave;
	public GameObject mainMenuSaveObj;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => { Save(); });
	}

	void Save ()
	{
		string filename = null;

		Transform filenameTransform = transform.FindChild("Filename");
		// A row with no Filename child, or with empty text there, falls through to a newly
		// numbered file.
		if(filenameTransform != null)
		{
			filename = filenameTransform.GetComponent<Text>().text;
		}

		if (string.IsNullOrEmpty(filename))
		{
			// Choose a filename
			filename = "saves\\savefile1.txt";
			if (!Directory.Exists("saves"))
				Directory.CreateDirectory("saves");

			List<string> files = Directory.GetFiles("saves").ToList();
			int maxFileNum = 0;
			foreach (string file in files)
			{
				// Strips "savefile" and ".txt" from each name, so savefile7.txt gives 7; names
				// that do not parse as integers are skipped.
				string fileNum = Path.GetFileName(file).Replace("savefile", string.Empty).Replace(".txt",string.Empty);
				int num;
				if (!int.TryParse(fileNum, out num))
					continue;

				if (num > maxFileNum)
					maxFileNum = num;
			}

			// The new number is one above the highest found; savefile1 and savefile4 give
			// savefile5. If the folder is empty, the default savefile1 stays.
			maxFileNum++;
			if (files.Count > 0)
				filename = "saves\\savefile"+maxFileNum+".txt";
		}

		GameObject globalData = GameObject.Find("GlobalData");
		globalData.GetComponent<MusicSFXManager>().PlaySound(soundOnSave);
		globalData.GetComponent<SaveLoadManager>().Save(filename);

		mainMenuSaveObj.GetComponent<MenuGetSaveFiles>().Load();
	}
}
