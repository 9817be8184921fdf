using UnityEngine;

public class SceneCreation : MonoBehaviour {

    // name of the scene object that globals activates when this scene is created
    public string sceneGameObjectName;
    public bool continuousBattleMusic;

	// Use this for initialization
	void Start () {
		Globals globals = GameObject.Find ("Globals").GetComponent<Globals>();

        // The battle scene leaves alone the battle-music flag set by the scene it was entered
        // from.
        if(gameObject.name != "Battle Scene Creation")
        {
            globals.continuousBattleMusic = continuousBattleMusic;
        }

        if (globals.doSceneInitialization)
        {
            globals.ActivateScene(sceneGameObjectName);
        }
        else
        {
            // We are the battle scene which is supposed to occur at a later point in the cutscene
            GameObject cutsceneManager = GameObject.Find("CutsceneManager(Clone)");

            if (cutsceneManager != null)
            {
                cutsceneManager.GetComponent<CutsceneManager>().SceneLoaded();
            }
        }
        // Does its work once per scene load, then removes itself.
        Destroy(gameObject);
    }
}
