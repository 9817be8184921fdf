using UnityEngine;
using UnityEngine.UI;

public class BuySellConfirmation : MonoBehaviour
{
	public bool isBuying;

	private MenuManager menuManager;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		GetComponent<Button>().onClick.AddListener(() => LoadConfirmation());
		menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
	}

	/// <summary>
	/// Loads the confirmation window
	/// </summary>
	public void LoadConfirmation()
	{
		var item = GetComponent<ItemReference>().item;
		if(item == null)
			return;
		
		// if we are buying, go back to the original button that was hit
		if(isBuying)
		{
			// After buying, focus returns to this button.
			menuManager.prevSelectedObject = gameObject;
		}
		else
		{
			// default selection goes to the item below this button
			var button = GetComponent<Button>();
			// After selling, focus goes to the neighbour below this button, or the one above when
			// there is none below; with neither, nothing is kept and closing the window closes the
			// submenus.
			var selectOn = button.navigation.selectOnDown;
			if(selectOn == null)
			{
				// else, select the one above it
				selectOn = button.navigation.selectOnUp;
			}
			menuManager.prevSelectedObject = selectOn == null ? null : selectOn.gameObject;
		}
		
		
		// we are in the confirmation window now
		menuManager.isInConfirmationWindow = true;
		
		var confirmationWindow = GameObject.Find("MenuManager").GetComponent<MenuManager>().confirmationWindow;
		confirmationWindow.SetActive(true);
		// The window keeps its own reference to the item for the accept step.
		confirmationWindow.GetComponent<ItemReference>().item = GetComponent<ItemReference>().item;
		
		// This dims everything behind the confirmation window.
		GameObject.Find("Dim All").GetComponent<Image>().enabled = true;
		
		string text = string.Empty;
		if(isBuying)
		{
			text = "Buy ";            
		}
		else
		{
			text = "Sell ";
		}
		text += item._name;
		text += "?";
		confirmationWindow.transform.Find("Text").GetComponent<Text>().text = text;
		
		string price;
		if(isBuying)
		{
			price = item._creditsValue.ToString();
		}
		else
		{
			// The sell price is half the value, truncated. For example, 75 credits sells for 37.
			price = ((int)(item._creditsValue*0.5f)).ToString();
		}
		confirmationWindow.transform.Find("Price").GetComponent<Text>().text = price;
		
		string textAccept = "Sell";
		if(isBuying)
			textAccept = "Buy";
		
		var accept = confirmationWindow.transform.Find("Accept");
		accept.GetComponentInChildren<Text>().text = textAccept;
		// The accept button is told which button opened the window.
		accept.GetComponentInChildren<MenuDoBuySell>().callingObject = gameObject;
		
		menuManager.SetObjectAsSelected(accept.gameObject);
	}
}
