/*
 * Any accept, cancel or menu key, a left click or a right-button release leaves the credits for
 * the title scene.
 */
using UnityEngine;

public class EndCredits : MonoBehaviour {
    private void Update() {
        if (InputKeys.Accept() || InputKeys.Cancel() || InputKeys.Menu() || Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(1)) {
            End();
        }
    }

    public void End() {
        GameObject.Find("Globals").GetComponent<Globals>().currentSceneName = "title";
        Application.LoadLevel("title");
    }
}
