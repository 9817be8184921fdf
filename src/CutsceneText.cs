/*
 * Shows one dialogue box. Init fills in the speaker name, portrait and text, and places the box
 * under MapGUI. Update then reveals the text at scrollSpeed characters per second until it is
 * complete or the player skips. CutsceneManager reads scrollingTextDone to decide when a press may
 * advance the cutscene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutsceneText : MonoBehaviour {
	
	public int scrollSpeed = 40;
	private bool mouseDown = false;

	private string textToSay;
	private float currentCharacter;
	private Text textField;
	
	private MusicSFXManager musicSfxManager;

	private bool finishScrollingText;
	[HideInInspector]
	public bool scrollingTextDone;

	private GameObject endOfText;

	public void Init (CutsceneTextData data, string nameOfSpeaker) {
		Globals globals = GameObject.Find ("Globals").GetComponent<Globals>();
		musicSfxManager = GameObject.Find ("GlobalData").GetComponent<MusicSFXManager>();
		scrollingTextDone = false;
		textToSay = data.text;
		// A ~ in the source text becomes a line break.
		textToSay = textToSay.Replace("~", "\n");
		textToSay = textToSay.Trim ();

		textField = transform.FindChild("Text").GetComponent<Text>();

		Text nameField = transform.FindChild("Name").GetComponent<Text>();
		nameField.text = nameOfSpeaker;

		UISpriteFactory spriteFactory = GameObject.Find ("GlobalData").GetComponent<UISpriteFactory>();
		Sprite faceSprite = spriteFactory.GetSprite(data.portrait);
		// Falls back to a sprite named after the speaker; with neither found, the portrait is left
		// untouched.
		if (faceSprite == null) {
			faceSprite = spriteFactory.GetSprite(nameOfSpeaker);
		}
		if (faceSprite != null) {
			Image characterPortrait = transform.FindChild("Portrait").GetComponent<Image>();
			characterPortrait.sprite = faceSprite;
			characterPortrait.enabled = true;
		}

		musicSfxManager.PlayScrollingText ();

		transform.SetParent(GameObject.Find("MapGUI").transform, false);
		endOfText = transform.FindChild ("EndOfText").gameObject;
	}

	private void Update () {

		// A press sets only finishScrollingText, so scrollingTextDone turns true one frame later.
		// As a result, the manager, which needs done text plus a press, does not see the text as
		// done on the frame of the press that skips scrolling.
		if (finishScrollingText) {
			scrollingTextDone = true;
		}

		if (InputKeys.Accept() || Input.GetMouseButtonDown(0)) {
			finishScrollingText = true;
		}

		if (!scrollingTextDone) {
			// For example, at 40 characters a second, a 100-character text finishes after about
			// 2.5 seconds.
			currentCharacter += scrollSpeed * Time.deltaTime;
			if (currentCharacter > textToSay.Length) {
				scrollingTextDone = true;
			}
		}

		// Once done, the full text shows, the end marker appears and the scrolling sound is
		// stopped on every frame.
		if (scrollingTextDone) {
			endOfText.SetActive(true);
			textField.text = textToSay;
			musicSfxManager.StopScrollingText();
		} else {
			textField.text = textToSay.Substring (0, Mathf.RoundToInt (currentCharacter));
		}
	}
}
