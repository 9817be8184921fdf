/*
 * When clicked, reads the save path stored in this row's Filename child text and passes it to
 * SaveLoadManager.Load on the GlobalData object.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuDoLoad : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				GetComponent<Button>().onClick.AddListener(() => { Load(); });
		}

		void Load()
		{
				string filename = transform.FindChild("Filename").GetComponent<Text>().text;

				GameObject.Find("GlobalData").GetComponent<SaveLoadManager>().Load(filename);
		}
}
