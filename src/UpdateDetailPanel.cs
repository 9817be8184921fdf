/*
 * Rebuilds, every frame, a detail panel about the battle's targeted character, based on what the
 * event system currently has selected. All texts are cleared first. Then one of three views is
 * written: a damage preview against the target's armor when a "Slot Select" button is selected, a
 * comparison against the equipped item when an object with ItemReference is selected, or the
 * target's HP, armor and loadout otherwise. The background is hidden when nothing is selected,
 * when there is no target, or when the target's hit points are below zero. Start looks up fixed
 * child names under "Border".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class UpdateDetailPanel : MonoBehaviour
{
	BattleManager battleManager;
	Text hp;
	Text ballistic;
	Text thermal;
	Text chemical;
	Text nuclear;
	Text loadout;

	EventSystem eventSys;

	Image background;
	Text damageLabel;
	Text loadoutLabel;

	// Use this for initialization
	void Start()
	{
		Transform borderT = transform.FindChild ("Border");
		battleManager = GameObject.Find ("BattleManager").GetComponent<BattleManager> ();
		hp = borderT.transform.FindChild ("HP").GetComponent<Text> ();
		ballistic = borderT.transform.FindChild ("Ballistic").GetComponent<Text> ();
		thermal = borderT.transform.FindChild ("Thermal").GetComponent<Text> ();
		chemical = borderT.transform.FindChild ("Chemical").GetComponent<Text> ();
		nuclear = borderT.transform.FindChild ("Nuclear").GetComponent<Text> ();
		loadout = borderT.transform.FindChild ("Loadout").GetComponent<Text> ();

		damageLabel = borderT.transform.FindChild ("Damage Label").GetComponent<Text> ();
		loadoutLabel = borderT.transform.FindChild ("Loadout Label").GetComponent<Text> ();

		eventSys = GameObject.Find ("Globals").GetComponent<EventSystem> ();
		background = GetComponent<Image> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Clearing every field first means each early return below leaves the panel blank instead
		// of showing the previous frame's values.
		hp.text = string.Empty;
		ballistic.text = string.Empty;
		thermal.text = string.Empty;
		chemical.text = string.Empty;
		nuclear.text = string.Empty;
		loadout.text = string.Empty;
		loadoutLabel.text = string.Empty;
		damageLabel.text = string.Empty;
		CharacterInBattle cib = battleManager.characterTargeted;

		// Checked before the target, so the name tests below never read a null selection.
		if (eventSys.currentSelectedGameObject == null) {
						background.enabled = false;
						return;
				}

		// Only strictly negative hit points hide the panel; a target at exactly 0 still shows.
		if (cib == null || cib._curAttributes.curHitPoints < 0) {
			background.enabled = false;
			return;
		}
		background.enabled = true;

		//Display on attack
		if (eventSys.currentSelectedGameObject.name.Contains ("Slot Select 1") || eventSys.currentSelectedGameObject.name.Contains ("Slot Select 2") || eventSys.currentSelectedGameObject.name.Contains ("Slot Select 3")) {
			if(battleManager.playerTakingTurn == null){
				return;
			}
			// The slot number comes from the object name and is made 0-based: "Slot Select 2"
			// parses to 2 and reads item index 1.
			int selectIndex = int.Parse(eventSys.currentSelectedGameObject.name.Replace("Slot Select ",string.Empty));
				Item current = battleManager.playerTakingTurn._playerCharacter.GetItemInIndex(selectIndex - 1);
				if(current == null){
					return;
				}
				// Only an item whose type is exactly Utility shows its display text here; every
				// other item takes the Weapon path.
				if(current.GetType() == typeof(Utility)){
					Utility currentU = (Utility)current;
					damageLabel.text = currentU._itemDisplayText;
				}
				else{
					Weapon currentWp = (Weapon)current;
					DamageTypes newDamage = currentWp.CalculateDamageOfShot ();
					// The turn's weapon modifiers are added to the shot before armor is applied.
					newDamage += battleManager.playerTakingTurn._curWeaponModifiers;

					// Each damage type is reduced by the matching armor and floored at 0:
					// ballistic 5 against armor 8 shows "5 -> 0", not -3.
					int ballisticAfterArmor = newDamage.ballistic - cib._curAttributes.armor.ballistic;
					if (ballisticAfterArmor < 0) {
						ballisticAfterArmor = 0;
					}
					ballistic.text = "Ballistic: " + newDamage.ballistic + " -> " + ballisticAfterArmor;

					int thermalAfterArmor = newDamage.thermal - cib._curAttributes.armor.thermal;
					if (thermalAfterArmor < 0) {
						thermalAfterArmor = 0;
					}
					thermal.text =  "Thermal: "  + newDamage.thermal + " -> " + thermalAfterArmor;

					int chemicalAfterArmor = newDamage.chemical - cib._curAttributes.armor.chemical;
					if (chemicalAfterArmor < 0) {
						chemicalAfterArmor = 0;
					}
					chemical.text = "Chemical: " + newDamage.chemical + " -> " + chemicalAfterArmor;

					int nuclearAfterArmor = newDamage.nuclear - cib._curAttributes.armor.nuclear;
					if (nuclearAfterArmor < 0) {
						nuclearAfterArmor = 0;
					}
					nuclear.text = "Nuclear: " + newDamage.nuclear + " -> " + nuclearAfterArmor;
					
					// The total sums the floored values, so ballistic 5 -> 0 and thermal 6 -> 4
					// give "Total: 4" and never a negative number.
					int totalAfterArmor = ballisticAfterArmor + thermalAfterArmor + chemicalAfterArmor + nuclearAfterArmor;
					
					hp.text = "Total: " + totalAfterArmor;
					loadoutLabel.text = "Area Effect: " + currentWp._aoeRange;
					damageLabel.text = "Damage";
				}
		}

		//Damage
		else if (eventSys.currentSelectedGameObject.GetComponent<ItemReference> () != null) {
			//Display Damage on attack
			if(battleManager.playerTakingTurn == null){
				return;
			}
			Item i = eventSys.currentSelectedGameObject.GetComponent<ItemReference>().item;
			if(i.GetType() == typeof(Utility)){
				Utility currentU = (Utility) i;
				damageLabel.text = currentU._itemDisplayText;
			}
			else {

				// The equipped item in the slot being chosen (slotSelectedIndex) is the baseline;
				// the selected ItemReference item is the candidate.
				Item current = battleManager.playerTakingTurn._playerCharacter.GetItemInIndex (battleManager.slotSelectedIndex);

				Weapon currentWp = (Weapon) i;
				DamageTypes newDamage = currentWp.CalculateDamageOfShot ();
				// With no equipped weapon there is nothing to compare, so only the candidate's raw
				// values show and the damage label stays empty. Neither branch applies modifiers
				// or armor.
				if (current == null || !(current is Weapon)) {
					ballistic.text = "Ballistic: " + newDamage.ballistic;
					
					thermal.text = "Thermal: " + newDamage.thermal;

					chemical.text = "Chemical: " + newDamage.chemical;

					nuclear.text = "Nuclear: " + newDamage.nuclear;
					loadoutLabel.text = "Area Effect: " + currentWp._aoeRange;
				
				} 
				else {
					Weapon prevDamage = (Weapon)current;

					DamageTypes currentDamage = prevDamage.CalculateDamageOfShot ();

					// Format is equipped then candidate: "Ballistic: 4 -> 7" means the equipped
					// weapon deals 4 and the candidate 7.
					ballistic.text = "Ballistic: " + currentDamage.ballistic + " -> " + newDamage.ballistic ;

					thermal.text = "Thermal: " + currentDamage.thermal + " -> " + newDamage.thermal ;

					chemical.text = "Chemical: " + currentDamage.chemical + " -> " + newDamage.chemical ;

					nuclear.text = "Nuclear: " + currentDamage.nuclear + " -> " + newDamage.nuclear ;
					loadoutLabel.text = "Area Effect: " + prevDamage._aoeRange + " -> " + currentWp._aoeRange;
					damageLabel.text = "Damage";
				}
			}
		}

		//Display Armor
		else {
			//Display Armor
			damageLabel.text = "Armor";
			loadoutLabel.text = "Loadout";
			hp.text = "HP: " + cib._curAttributes.curHitPoints.ToString();
			ballistic.text = "Ballistic: " + cib._curAttributes.armor.ballistic.ToString ();
			thermal.text = "Thermal: " + cib._curAttributes.armor.thermal.ToString ();
			chemical.text = "Chemical: " + cib._curAttributes.armor.chemical.ToString ();
			nuclear.text = "Nuclear: " + cib._curAttributes.armor.nuclear.ToString ();
			// Exact type checks apply, so a target of any other type keeps an empty loadout.
			if (battleManager.characterTargeted.GetType () == typeof(PlayerInBattle)) {
				PlayerInBattle pib = (PlayerInBattle)battleManager.characterTargeted;
				Item primary = pib._playerCharacter.GetItemInIndex(0);
				Item secondary = pib._playerCharacter.GetItemInIndex(1);
				Item tertiary = pib._playerCharacter.GetItemInIndex(2);

				// Empty slots are skipped, so only the items held get a line, each ending in a
				// newline.
				string myString = string.Empty;
				if(primary != null){
					myString += primary._name + "\n";
				}
				if(secondary != null){
					myString += secondary._name + "\n";
				}
				if(tertiary != null){
					myString += tertiary._name + "\n";
				}

				loadout.text = myString;
			}
			if (battleManager.characterTargeted.GetType () == typeof(EnemyInBattle)) {
				EnemyInBattle eib = (EnemyInBattle)battleManager.characterTargeted;
				string myString = string.Empty;
				// Enemies list their weapons first, then their utilities.
				foreach(Weapon w in eib._weapons){
					myString += w._name + "\n";
				}
				foreach(Utility u in eib._utilities){
					myString += u._name + "\n";
				}
				loadout.text = myString;
			}
		}
	}
}
