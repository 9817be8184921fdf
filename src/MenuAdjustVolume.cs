/*
 * Keeps a volume slider and the shared music or sound-effect volume in step, and saves settings
 * once the slider has been still for two seconds. Start loads the stored volume into the slider,
 * and Update pushes each change to MusicSFXManager and restarts the save countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdjustVolume : MonoBehaviour
{
	public bool isMusic;
	
	private MusicSFXManager musicSfxManager;
	private Slider slider;
	private float currentVolume;
	private float timeUntilSave;
	private bool savePending;
	
	void Start()
	{
		musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
		slider = this.GetComponent<Slider>();
		timeUntilSave = 0;
		
		if(isMusic)
		{
			currentVolume = musicSfxManager._musicVolume;
		}
		else
		{
			currentVolume = musicSfxManager._sfxVolume;
		}
		slider.value = currentVolume;
	}
	
	public void Update()
	{
		if(timeUntilSave > 0)
		{
			timeUntilSave -= Time.deltaTime;
		}
		
		if(slider.value != currentVolume)
		{
			currentVolume = slider.value;
			
			if(isMusic)
			{
				musicSfxManager.ChangeMusicVolume(currentVolume);
			}
			else
			{
				musicSfxManager._sfxVolume = currentVolume;
			}
			
			// Each change restarts the two-second wait, so a drag saves once after it stops rather
			// than on every frame.
			timeUntilSave = 2.0f;
			savePending = true;
		}
		
		if(savePending && timeUntilSave <= 0)
		{
			GameObject.Find("GlobalData").GetComponent<SaveLoadManager>().SaveSettings();
			timeUntilSave = 0;
			savePending = false;
		}
	}
}
