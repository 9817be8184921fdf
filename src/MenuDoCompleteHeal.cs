using UnityEngine;

/// <summary>
/// Provides UI that allows a player to heal a player.
/// </summary>
public class MenuDoCompleteHeal : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// add the listener method
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => DoHeal());
	}

	public void DoHeal()
	{
		var globals = GameObject.Find("Globals").GetComponent<Globals>();
		var item = GameObject.Find("GlobalData").GetComponent<ItemFactory>().GetItem("Small Medkit");
		// This gives the price of one use. For example, 50 credits for 5 uses is 10 per use.
		double price = (double)item._creditsValue / ((Utility)item)._ammoRemaining;
		double heal = BuffFactory.GetBuff(item._name).
			_attributesModified.curHitPoints;
		
		double creditsNeeded = 0;
		// This gives credits per hit point. For example, 10 per use with 20 healed per use is 0.5.
		double ratio = price/heal;
		foreach(var player in globals.playerCharacters)
		{
			int healNeeded = player._attributes.maxHitPoints - player._attributes.curHitPoints;
			creditsNeeded += ratio*healNeeded;
		}
		
		// if we don't have enough credits, GTFO
		if(globals.sharedPlayerInfo._credits._amount < creditsNeeded)
			return;
		
		// The check above uses the unrounded total, but the charge rounds up. For example, 12.5
		// needed costs 13.
		globals.sharedPlayerInfo._credits._amount -= Mathf.CeilToInt((float)creditsNeeded);
		
		foreach(var player in globals.playerCharacters)
		{
			player._attributes.curHitPoints = player._attributes.maxHitPoints;
		}
		
		// play the used item sfx
		GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound(((Utility)item)._soundWhenHit);
	}
}
