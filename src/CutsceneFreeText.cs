/*
 * Shows one block of cutscene text on the map GUI. It fades in over two seconds and waits
 * timeBeforeClosable seconds before showing the end marker. Any accept, cancel or menu key or
 * mouse button then fades it out, after which it asks Globals to deactivate the scene. Init must
 * run before the first Update, since it sets up the text field and marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutsceneFreeText : MonoBehaviour {
    private bool fadingIn;
    private bool fadingOut;
    private float colorAlpha;
    private float timeToFade = 2.0f;
    private float colorToAdd;
    private Text textField;
    private float timeBeforeClosable;
    private GameObject endOfText;
    private bool isReplay;

    public void Init(CutsceneFreeTextData data, bool isCutsceneReplay) {
        timeBeforeClosable = data.timeBeforeClosable;
        textField = GetComponentInChildren<Text>();

        // A "~" in the data marks a line break, so "Hi~there" shows on two lines.
        textField.text = data.text.Trim().Replace("~", "\n");
        
        fadingIn = true;
        isReplay = isCutsceneReplay;
        colorAlpha = 0.0f;
        endOfText = transform.FindChild("EndOfText").gameObject;
        endOfText.SetActive(false);

        Transform guiTransform = GameObject.Find("MapGUI").transform;
        transform.SetParent(guiTransform, false);
        guiTransform.GetComponentInChildren<PauseCutsceneButton>().transform.parent.gameObject.SetActive(false);
        guiTransform.GetComponentInChildren<EndCutsceneButton>().transform.parent.gameObject.SetActive(false);
        // Alpha grows by deltaTime / 2 each frame, so a full fade takes two seconds. With
        // timeBeforeClosable at 3, input is accepted about five seconds after Init, because the
        // countdown starts only once the fade-in ends.
        colorToAdd = 1.0f / timeToFade;
    }

    private void Update() {
        if (fadingIn) {
            textField.color = new Color(255.0f, 255.0f, 255.0f, colorAlpha);
            colorAlpha += Time.deltaTime * colorToAdd;
            if (colorAlpha >= 1.0f) {
                fadingIn = false;
            }
        } else if (fadingOut) {
            textField.color = new Color(255.0f, 255.0f, 255.0f, colorAlpha);
            colorAlpha -= Time.deltaTime * colorToAdd;
            if (colorAlpha <= 0.0f) {
                Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
                globals.DeactivateScene(isReplay);
                fadingOut = false;
            }
        } else {
            timeBeforeClosable -= Time.deltaTime;
            if (timeBeforeClosable <= 0.0f) {
                endOfText.SetActive(true);
            }
            if (timeBeforeClosable <= 0.0f) {
                if (InputKeys.Accept() || InputKeys.Cancel() || InputKeys.Menu() || Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
                    fadingOut = true;
                    endOfText.SetActive(false);
                }
            }
        }
    }
}
