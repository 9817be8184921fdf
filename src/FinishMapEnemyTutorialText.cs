using UnityEngine;

public class FinishMapEnemyTutorialText : MonoBehaviour
{

	// Update is called once per frame
	void Update () {
	
		// Closes once nothing named EnemyOnMap remains in the scene.
		if (GameObject.Find("EnemyOnMap") == null) {
			GetComponent<TutorialText>().Finish();
		}
	}
}
