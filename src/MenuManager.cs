/*
 * Runs the in-game menu. It holds the shared selection state that menu buttons write (player,
 * slot, item, shop mode and chosen option), handles cancel and shop left/right input each frame,
 * and opens and closes submenus and confirmation windows. Selection is deferred:
 * SetObjectAsSelected clears the EventSystem selection, and Update applies the stored object on a
 * later frame, after any frames skipped through ShowMainCanvas. ExitMenu starts a fade and a
 * countdown that, once it drops below zero, deactivates the scene through Globals. List builders
 * call ClearNavigationGeneration and then SetNavigationGeneration once per row, in order, to chain
 * the rows for up/down navigation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuManager : MonoBehaviour
{
	public List<GameObject> characterButtons;
	public GameObject mainCanvas;
	public GameObject mainMenu;
	public List<GameObject> mainMenuPopups;
	public GameObject confirmationWindow;
	public GameObject exitConfirmationWindow;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	public Color menuItemSelectedColor;

	[HideInInspector]
	public int playerIndexSelected;
	[HideInInspector]
	public int playerSlotIndexSelected;
	[HideInInspector]
	public Item itemSelected;
	[HideInInspector]
	public bool isBuying;
	[HideInInspector]
	public bool isShopFor;
	[HideInInspector]
	public MenuOptionSelected menuOptionSelected;
	[HideInInspector]
	private Button prevNavButton;
	[HideInInspector]
	public GameObject prevSelectedObject;
	[HideInInspector]
	public bool isInShop;
	[HideInInspector]
	public ItemSlot shopItemSlotSelected;
	/// <summary>
	/// While this is true, cancel presses the confirmation window's Cancel button and the shop
	/// arrow keys are ignored.
	/// </summary>
	public bool isInConfirmationWindow;
	[HideInInspector]
	public GameObject mainMenuButtonSelected;

	private EventSystem eventSystem;
	private MusicSFXManager musicSfxManager;
	private Rewired.UI.ControlMapper.ControlMapper controlMapper;
	/// <summary>
	/// Update returns early while this is above zero; ShowMainCanvas sets it to 2.
	/// </summary>
	private int framesToSkip;
	private GameObject gameObjectToSelectNextFrame;
	private bool isExitingScene;

	[HideInInspector]
	public int formationFirstIndex = -1;

	/// <summary>
	/// The seconds counted down after ExitMenu. It is never reset, so once it is below zero Update
	/// calls DeactivateScene on every frame that reaches that check.
	/// </summary>
	private float exitSceneTime = 0.5f;

	// Use this for initialization
	void Start ()
	{
		gameObjectToSelectNextFrame = null;
		isBuying = true;

		GameObject healButton = GameObject.Find("Main Menu").transform.FindChild("Heal").gameObject;
		// Assigned before SetObjectAsSelected, which clears the current selection through it.
		eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
		SetObjectAsSelected(healButton);

		musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
		controlMapper = GameObject.Find("ControlMapper").GetComponent<Rewired.UI.ControlMapper.ControlMapper>();
		formationFirstIndex = -1;
	}

	public void ExitMenu()
	{
		isExitingScene = true;
		GameObject.Find("MenuGroup").AddComponent<FadeOutMenu>().timeToFadeOut = exitSceneTime;
	}

	public void HideMainCanvas()
	{
		mainCanvas.SetActive(false);
	}

	public void ShowMainCanvas()
	{
		framesToSkip = 2;
		mainCanvas.SetActive(true);
		CloseAllSubmenus();
	}

	// Update is called once per frame
	void Update ()
	{
		// Nothing in Update runs while the Rewired control mapper is open, including the frame
		// skip and the exit countdown.
		if (controlMapper.isOpen)
			return;

		if (framesToSkip > 0)
		{
			framesToSkip--;
			return;
		}

		// Applies the selection deferred by SetObjectAsSelected and also runs the button's own
		// OnSelect handling.
		if (gameObjectToSelectNextFrame != null)
		{
			eventSystem.SetSelectedGameObject(gameObjectToSelectNextFrame);
			Button button = gameObjectToSelectNextFrame.GetComponent<Button>();
			if (button != null)
			{
				button.OnSelect(null);
			}
			gameObjectToSelectNextFrame = null;
		}

		if (isExitingScene)
		{
			exitSceneTime -= Time.deltaTime;
		}

		if (exitSceneTime < 0)
		{
			GameObject.Find("Globals").GetComponent<Globals>().DeactivateScene(false);
		}

		// Accept or a left click only plays the accept sound here.
		if (InputKeys.Accept() || Input.GetMouseButtonDown(0))
		{
			musicSfxManager.PlaySound(acceptSound);
		}

		// Each cancel press closes one layer, checked in this order: the confirmation window, the
		// exit confirmation, leaving the menu when no submenu is open, cancelling a selected Quit
		// button, and otherwise closing everything back to the main menu.
		if (InputKeys.Cancel() || Input.GetMouseButtonDown(1))
		{
			musicSfxManager.PlaySound(cancelSound);

			if (isInConfirmationWindow)
			{
				confirmationWindow.transform.FindChild("Cancel").GetComponent<Button>().onClick.Invoke();
				return;
			}

			if (exitConfirmationWindow.activeSelf)
			{
				exitConfirmationWindow.transform.FindChild("Quit Cancel").GetComponent<Button>().onClick.Invoke();
				return;
			}

			if (mainMenuButtonSelected == null)
			{
				ExitMenu();
				return;
			}

			GameObject currentSelected = eventSystem.currentSelectedGameObject;
			if (currentSelected != null && currentSelected.name.Contains("Quit"))
			{
				ClickButton("Quit Cancel");
				return;
			}

			DeactivateCharacterPanels();
			CloseItemDescription();
			isInShop = false;
			itemSelected = null;
			CloseAllSubmenus();
		}

		// Left and right step through the shop slot buttons in the ring Weapon, Utility, Arms,
		// Body, Legs, wrapping at both ends, by clicking the button found by name.
		if (isInShop && !isInConfirmationWindow)
		{
			if (InputKeys.Left())
			{
				switch (shopItemSlotSelected)
				{
					case ItemSlot.Weapon:
						ClickButton("Shop Legs Button");
						break;
					case ItemSlot.Utility:
						ClickButton("Shop Weapon Button");
						break;
					case ItemSlot.Arms:
						ClickButton("Shop Utility Button");
						break;
					case ItemSlot.Body:
						ClickButton("Shop Arms Button");
						break;
					case ItemSlot.Legs:
						ClickButton("Shop Body Button");
						break;
				}
			}

			if (InputKeys.Right())
			{
				switch (shopItemSlotSelected)
				{
					case ItemSlot.Weapon:
						ClickButton("Shop Utility Button");
						break;
					case ItemSlot.Utility:
						ClickButton("Shop Arms Button");
						break;
					case ItemSlot.Arms:
						ClickButton("Shop Body Button");
						break;
					case ItemSlot.Body:
						ClickButton("Shop Legs Button");
						break;
					case ItemSlot.Legs:
						ClickButton("Shop Weapon Button");
						break;
				}
			}
		}
	}

	void ClickButton(string buttonName)
	{
		// GameObject.Find only finds active objects, so the named button must be active.
		GameObject.Find(buttonName).GetComponent<Button>().onClick.Invoke();
	}

	public void CloseAllSubmenus()
	{
		// Only active objects tagged SubMenu are found, and those are the ones to close.
		GameObject[] submenus = GameObject.FindGameObjectsWithTag("SubMenu");
		foreach (GameObject submenu in submenus)
		{
			submenu.SetActive(false);
		}

		// The button that opened the submenu is selected again before the reference is cleared; if
		// it is null, the selection is simply cleared.
		SetObjectAsSelected(mainMenuButtonSelected);
		mainMenuButtonSelected = null;
		menuOptionSelected = MenuOptionSelected.None;
		formationFirstIndex = -1;
		confirmationWindow.SetActive(false);
		CloseItemDescription();
		GameObject.Find("Dim All").GetComponent<Image>().enabled = false;

		foreach (GameObject popup in mainMenuPopups)
		{
			popup.SetActive(false);
		}
	}

	public void CloseItemDescription()
	{
		// Hides every child of the description panel but leaves the panel itself active.
		Transform panel = GameObject.Find("Item Description Panel").transform;
		for (int i = 0; i < panel.childCount; i++)
		{
			panel.GetChild(i).gameObject.SetActive(false);
		}
	}

	public void SetPlayerIndexSelected(int index)
	{
		playerIndexSelected = index;
	}

	public void SetPlayerSlotSelected(int slot)
	{
		playerSlotIndexSelected = slot;
	}

	public void SetMenuOptionSelected(string selected)
	{
		// The match ignores letter case; a name that is not a member of the enum throws.
		menuOptionSelected = (MenuOptionSelected)Enum.Parse(typeof(MenuOptionSelected), selected, true);
	}

	public void SetBuySelection(bool buying)
	{
		isBuying = buying;
	}

	public void SetObjectAsSelected(GameObject go)
	{
		// The real selection is made later in Update, after any skipped frames, and nothing is
		// selected until then.
		eventSystem.SetSelectedGameObject(null);
		gameObjectToSelectNextFrame = go;
	}

	public void QuitToTitle()
	{
		Application.LoadLevel("Title");
	}

	public void QuitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// Sizes the list content at 40 per item and shifts it by minus half that height; for example,
	/// 6 items give a height of 240 and a y of -120. It then scrolls to the top.
	/// </summary>
	public void SetSubmenuSize(GameObject itemCopy, int itemsCount)
	{
		RectTransform parent = itemCopy.transform.parent.GetComponent<RectTransform>();
		Vector2 v2 = parent.sizeDelta;
		v2.y = 40 * itemsCount;
		parent.sizeDelta = v2;

		Vector3 v3 = parent.localPosition;
		v3.y = -20 * itemsCount;
		parent.localPosition = v3;

		ScrollRect scrollRect = parent.transform.parent.GetComponent<ScrollRect>();
		scrollRect.verticalNormalizedPosition = 1;
	}

	/// <summary>
	/// Places each clone 40 units per offset below the template's own position, so offset 0
	/// overlaps the template.
	/// </summary>
	public GameObject SetupGameObject(GameObject obj, int offset)
	{
		GameObject newObj = Instantiate(obj) as GameObject;
		newObj.tag = "ItemRow";
		newObj.transform.SetParent(obj.transform.parent, false);
		Vector3 v3 = obj.transform.localPosition;
		v3.y -= 40 * offset;
		newObj.transform.localPosition = v3;
		return newObj;
	}

	public void ClearNavigationGeneration()
	{
		prevNavButton = null;
	}

	/// <summary>
	/// Call this after ClearNavigationGeneration with rows passed top to bottom. Each row links up
	/// to the previous one and the previous one links down to it; for example, rows A, B and C link
	/// A with B and B with C, with no wrap at the ends.
	/// </summary>
	public void SetNavigationGeneration(GameObject go, float scrollbarPosition = 0)
	{
		Button buttonScript = go.GetComponent<Button>();
		if (buttonScript == null)
			return;

		buttonScript.navigation = new Navigation()
		{
			mode = Navigation.Mode.Explicit,
			selectOnUp = prevNavButton
		};

		if (prevNavButton != null)
		{
			// Navigation is a struct, so the edited copy must be assigned back to the button.
			Navigation prevNavigation = prevNavButton.navigation;
			prevNavigation.selectOnDown = buttonScript;
			prevNavButton.navigation = prevNavigation;
		}
		prevNavButton = buttonScript;

		// Passes scrollbarPosition on to the row's ScrollWhenNeeded component, when the row has
		// one.
		ScrollWhenNeeded scrollWhenNeeded = go.GetComponent<ScrollWhenNeeded>();
		if (scrollWhenNeeded != null)
		{
			scrollWhenNeeded.scrollbarPosition = scrollbarPosition;
		}
	}

	public void SetIsInShop()
	{
		isInShop = true;
	}

	public void ClearConfirmationWindow()
	{
		// Returns focus to the object recorded before the confirmation opened, or closes all
		// submenus if none was recorded.
		if (prevSelectedObject != null)
		{
			SetObjectAsSelected(prevSelectedObject);
		}
		else
		{
			CloseAllSubmenus();
		}

		prevSelectedObject = null;
		confirmationWindow.SetActive(false);
		isInConfirmationWindow = false;
		GameObject.Find("Dim All").GetComponent<Image>().enabled = false;
	}

	public void SetExitConfirmationWindow()
	{
		CloseAllSubmenus();
		prevSelectedObject = null;
		exitConfirmationWindow.SetActive(true);
		GameObject.Find("Dim All").GetComponent<Image>().enabled = true;
		// Focus starts on Quit Cancel while the exit confirmation is open.
		SetObjectAsSelected(GameObject.Find("Quit Cancel"));
	}

	public void ClearExitConfirmationWindow()
	{
		CloseAllSubmenus();
		prevSelectedObject = null;
		exitConfirmationWindow.SetActive(false);
		GameObject.Find("Dim All").GetComponent<Image>().enabled = false;
		// After closing, focus goes back to the Close and Exit button.
		SetObjectAsSelected(GameObject.Find("Close and Exit"));
	}

	public void ActivateCharacterPanels()
	{
		foreach (GameObject characterButton in characterButtons)
		{
			if (characterButton != null)
				characterButton.GetComponent<Button>().interactable = true;
		}
		// characterButtons must not be empty; if its first entry is null, the selection is simply
		// cleared.
		SetObjectAsSelected(characterButtons[0]);
	}

	public void DeactivateCharacterPanels()
	{
		foreach (GameObject characterButton in characterButtons)
		{
			if (characterButton != null)
				characterButton.GetComponent<Button>().interactable = false;
		}
	}
}
