/*
 * When clicked, takes the cutscene name from this row's Name text, creates an object from
 * cutsceneManagerPrefab, and initialises its CutsceneManager with that name and true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReplayCutscene : MonoBehaviour
{
	public GameObject cutsceneManagerPrefab;

	void Start()
	{
		GetComponent<Button>().onClick.AddListener(() => { Replay(); });
	}

	public void Replay()
	{
		string cutsceneName = transform.FindChild("Name").GetComponent<Text>().text;
		GameObject cutsceneManager = Instantiate(cutsceneManagerPrefab) as GameObject;
		cutsceneManager.GetComponent<CutsceneManager>().Init(cutsceneName, true);
	}
}
