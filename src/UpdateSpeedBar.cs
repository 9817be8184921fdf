using UnityEngine;
using UnityEngine.UI;
using System.Linq;
/// <summary>
/// Works like the health bar but shows readiness. A _readyToMoveCounter of 0 to 100 maps to 0 to 1,
/// so 40 gives 0.4.
/// </summary>
public class UpdateSpeedBar : MonoBehaviour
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
			// The lookup retries until a character holds this position. The frame that finds it
			// returns without setting the value.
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
			// A dead character's fill is hidden, but the slider value keeps updating.
			image.enabled = false;		
		}	
		
		
		//Percentage of speed
		slider.value = character._readyToMoveCounter / 100f;
	}
}
