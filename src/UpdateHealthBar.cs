using UnityEngine;
using UnityEngine.UI;
using System.Linq;
/// <summary>
/// Drives a slider from the hit points of the player or enemy at `position`.
/// </summary>
public class UpdateHealthBar : MonoBehaviour
{
	public int position;
	public bool isPlayer;
	CharacterInBattle character;
	Slider slider;
	Image image;
	// Use this for initialization
	void Start()
	{
		slider = GetComponent<Slider> ();
		image = transform.FindChild ("Fill Area").FindChild ("Fill").GetComponent<Image> ();
		image.enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
		//Find the Character in Battle if not found
		if (character == null) {
			// The lookup retries every frame until a character holds this position. The fill stays
			// hidden until then, and the frame that finds the character returns before setting a
			// value.
			BattleManager bm = GameObject.Find ("BattleManager").GetComponent<BattleManager> ();
			if(isPlayer){
				character = bm.players.FirstOrDefault(x => x._position == position);
			}
			else{
				character = bm.enemies.FirstOrDefault(x => x._position == position);
			}
			if(character == null){
				image.enabled = false;
			}
			else{
				image.enabled = true;
			}
			return;
		}
		//Clear when dead
		if (character.IsDead) {
			image.enabled = false;		
		}	


		//Percentage of health
		float percent = (float)character._curAttributes.curHitPoints / (float)character._curAttributes.maxHitPoints;
		slider.value = percent;
	}
}
