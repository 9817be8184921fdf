/*
 * When this list row becomes the EventSystem's selected object, shows that enemy's details. The
 * enemy type is read from the row's "Name" text and looked up through EnemyFactory. The data fills
 * the description panel with HP, speed and armour, plus lists of weapon, utility and buff names.
 * Each list is built by cloning a template row through MenuManager.SetupGameObject. isSetup
 * ensures this runs once per selection and resets when another object is selected.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuLoadBeastiaryDataForEnemy : MonoBehaviour
{
		public GameObject enemyDescriptionPanel;
		public GameObject weaponCopy;
		public GameObject buffCopy;
		public GameObject utilityCopy;

		private EventSystem eventSystem;

		private bool isSetup;

		void Start()
		{
				eventSystem = GameObject.Find ("Globals").GetComponent<EventSystem> ();
		}

		void Update()
		{
				if (eventSystem.currentSelectedGameObject == gameObject)
				{
						if (!isSetup) //cur not setup
						{
								SetupPanel ();
								isSetup = true;
						}				
				}	
				else
				{
						isSetup = false;					
				}
		}

		private void SetupPanel()
		{
				Transform panel = enemyDescriptionPanel.transform;

				// The displayed label doubles as the EnemyFactory lookup key, so it must match the
				// factory's enemy name exactly.
				string enemyType = transform.FindChild ("Name").GetComponent<Text> ().text;
				Attributes attributes;
				List<Weapon> weapons;
				List<Utility> utilities;
				List<Buff> buffs;
				bool useTransitive, useSingleBuff;
				string desc1, desc2;
				Dictionary<Item, int> loot;

				GameObject globalData = GameObject.Find ("GlobalData");
				// Only attributes and the weapon, utility and buff lists are used here. The flags,
				// descriptions and loot are read but ignored.
				globalData.GetComponent<EnemyFactory> ().GetEnemyData (enemyType, out attributes, out weapons, out utilities, out buffs, out useSingleBuff, out useTransitive, out desc1, out desc2, out loot);

				enemyDescriptionPanel.SetActive (true);

				panel.FindChild ("Enemy Name").GetComponent<Text> ().text = enemyType;
				panel.FindChild ("EnemySprite").GetComponent<SpriteAnimation> ().Load (enemyType);

				Transform statsPanel = panel.FindChild ("Stats");
				// HP shows the current hit points from the factory data.
				statsPanel.FindChild ("HP").FindChild ("Value").GetComponent<Text> ().text = attributes.curHitPoints.ToString ();
				statsPanel.FindChild ("Speed").FindChild ("Value").GetComponent<Text> ().text = attributes.speed.ToString ();

				Transform armorPanel = panel.FindChild ("Armor");
				armorPanel.FindChild ("Ballistic").FindChild ("Value").GetComponent<Text> ().text = attributes.armor.ballistic.ToString ();
				armorPanel.FindChild ("Thermal").FindChild ("Value").GetComponent<Text> ().text = attributes.armor.thermal.ToString ();
				armorPanel.FindChild ("Chemical").FindChild ("Value").GetComponent<Text> ().text = attributes.armor.chemical.ToString ();
				armorPanel.FindChild ("Nuclear").FindChild ("Value").GetComponent<Text> ().text = attributes.armor.nuclear.ToString ();

				//reset weap/buff/util copies
				weaponCopy.SetActive (true);
				// The templates are activated before cloning. Instantiate copies the active state,
				// so clones of a hidden template would start hidden.
				buffCopy.SetActive (true);
				utilityCopy.SetActive (true);

				//delete old items
				GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("ItemRow");
				// Removes every object tagged ItemRow in the scene, not just this panel's rows.
				// MenuLoadBounties clears the same tag. Destroy is deferred to the end of the
				// frame.
				foreach (GameObject o in gameObjects) {
						Destroy (o);
				}

				MenuManager m = GameObject.Find ("MenuManager").GetComponent<MenuManager> ();
				// The counter restarts at 0 for each list, so every list is offset from its own
				// template.
				int copies = 0;

				foreach (Weapon w in weapons) {
						GameObject g = m.SetupGameObject (weaponCopy, copies);
						g.transform.FindChild ("Name").GetComponent<Text> ().text = w._name;
						copies++;
				}

				copies = 0;
				foreach (Utility u in utilities) {
						GameObject g = m.SetupGameObject (utilityCopy, copies);
						g.transform.FindChild ("Name").GetComponent<Text> ().text = u._name;
						copies++;
				}

				copies = 0;
				foreach (Buff b in buffs) {
						GameObject g = m.SetupGameObject (buffCopy, copies);
						g.transform.FindChild ("Name").GetComponent<Text> ().text = b._name;
						copies++;
				}
				
				// The templates are hidden again so that only the clones show.
				weaponCopy.SetActive (false);
				buffCopy.SetActive (false);
				utilityCopy.SetActive (false);

				// Sizing uses the list counts; an empty list gets size from a count of 0.
				m.SetSubmenuSize (weaponCopy, weapons.Count);
				m.SetSubmenuSize (buffCopy, buffs.Count);
				m.SetSubmenuSize (utilityCopy, utilities.Count);


		}

}
