/*
 * Debug toggles read each frame: Ctrl with T, E or W turns on the cheat for cutscenes, enemies or
 * walls, and Shift with the same key turns it off. While a "Map" object exists, the chosen state
 * is pushed onto the map's collider, enemies and cutscene triggers. A debug label under "MapGUI"
 * shows which features are still active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cheats : MonoBehaviour {
    public bool noWalls = false;
    public bool noEnemies = false;
    public bool noCutscenes = false;

    public GameObject debugTextPrefab;
    private bool controlPushed = false;
    private bool shiftPushed = false;

    private void Update() {
        if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
            controlPushed = true;
        } else {
            controlPushed = false;
        }
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
            shiftPushed = true;
        } else {
            shiftPushed = false;
        }

        if (controlPushed) {
            if (Input.GetKey(KeyCode.T)) {
                noCutscenes = true;
            }
            if (Input.GetKey(KeyCode.E)) {
                noEnemies = true;
            }
            if (Input.GetKey(KeyCode.W)) {
                noWalls = true;
            }
        }
        // Shift is checked after Ctrl, so holding both with a key leaves that cheat off.
        if (shiftPushed) {
            if (Input.GetKey(KeyCode.T)) {
                noCutscenes = false;
            }
            if (Input.GetKey(KeyCode.E)) {
                noEnemies = false;
            }
            if (Input.GetKey(KeyCode.W)) {
                noWalls = false;
            }
        }

        // Without a Map, nothing is applied and the debug label is neither created nor updated.
        GameObject map = GameObject.Find("Map");
        if (map == null) {
            return;
        }
        // The chosen state is applied every frame, not only when a key changes it; enemies and
        // cutscene triggers are shown again only while Shift turns their cheat back on.
        if (noWalls) {
            // GameObject.Find sees only active objects, so disabling searches the whole scene.
            // Re-enabling uses Transform.Find, which also finds an inactive object, but only as a
            // direct child of Map.
            GameObject backgroundCollider = GameObject.Find("BackgroundCollider");
            if (backgroundCollider != null) { 
                backgroundCollider.SetActive(false);
            }
        } else {
            Transform backgroundCollider = map.transform.Find("BackgroundCollider");
            if (backgroundCollider != null) { 
                backgroundCollider.gameObject.SetActive(true);
            }
        }
        if (noEnemies) {
            // Without the true flag only active enemies are returned, which are the ones still to
            // hide; the restore branch passes true to reach the hidden ones.
            MapEnemy[] allEnemies = map.transform.GetComponentsInChildren<MapEnemy>();
            if (allEnemies != null) {
                foreach (MapEnemy enemy in allEnemies) {
                    enemy.gameObject.SetActive(false);
                }
            }
        } else if (shiftPushed && Input.GetKey(KeyCode.E)) {
            MapEnemy[] allEnemies = map.transform.GetComponentsInChildren<MapEnemy>(true);
            if (allEnemies != null) {
                foreach (MapEnemy enemy in allEnemies) {
                    enemy.gameObject.SetActive(true);
                }
            }
        }
        if (noCutscenes) {
            CutsceneTransition[] allCutscenes = map.transform.GetComponentsInChildren<CutsceneTransition>();
            if (allCutscenes != null) {
                foreach (CutsceneTransition cutscene in allCutscenes) {
                    cutscene.gameObject.SetActive(false);
                }
            }
        } else if (shiftPushed && Input.GetKey(KeyCode.T)) {
            CutsceneTransition[] allCutscenes = map.transform.GetComponentsInChildren<CutsceneTransition>(true);
            if (allCutscenes != null) {
                foreach (CutsceneTransition cutscene in allCutscenes) {
                    cutscene.gameObject.SetActive(true);
                }
            }
        }

        GameObject go = GameObject.Find("Debug Text");
        if (go == null) {
            GameObject gui = GameObject.Find("MapGUI");
            if (gui != null) {
                // Created once under MapGUI and named "Debug Text" so that later frames find it
                // instead of making another copy.
                go = Instantiate(debugTextPrefab);
                go.name = "Debug Text";
                go.transform.SetParent(gui.transform, false);
                Vector3 position = go.GetComponent<RectTransform>().position;
                position.x = 100.0f;
                go.GetComponent<RectTransform>().position = position;
            }
        }

        if (go != null) {
            string text = "Shift to enable, Ctrl to disable";
            // Flags are shown negated, as whether the feature is on; after Ctrl+E the line reads
            // "Enemies (E) - False".
            text += "\nCutscenes (T) - " + (!noCutscenes).ToString();
            text += "\nEnemies (E) - " + (!noEnemies).ToString();
            text += "\nWalls (W) - " + (!noWalls).ToString();
            go.transform.FindChild("Text").GetComponent<Text>().text = text;
        }
    }
}
