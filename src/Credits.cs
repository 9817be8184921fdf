/// <summary>
/// Holds the credit balance. Buy spends an item's full value only when the balance covers it and
/// plays the error sound otherwise. Sell adds half the value, truncated, so a 25-credit item sells
/// for 12.
/// </summary>
public class Credits {
	private const string _buySound = "Sale2";
	private const string _sellSound = "Sale3";
	private const string _errorSound = "MenuCancel";
	
	public int _amount;
	
	public bool Buy(Item i, MusicSFXManager musicSfxManager)
	{
		if (_amount < i._creditsValue) {
			musicSfxManager.PlaySound (_errorSound);
			return false;
		} else {
			_amount = _amount - i._creditsValue;
			musicSfxManager.PlaySound (_buySound);
			return true;
		}
	}
	
	public void Sell(Item i, MusicSFXManager musicSfxManager)
	{
		_amount = _amount + (int)(i._creditsValue * .5f);
		musicSfxManager.PlaySound (_sellSound);
	}
}
