/*
 * Plays all game audio through five AudioSources taken from the Globals object: two music sources
 * used in turn, plus one each for one-shot effects, a looping effect and a looping text sound.
 * Music requests go through PlayMusic, which looks up a clip in songs and hands it to DoPlayMusic.
 * DoPlayMusic either restarts the current source or starts the idle one silent, and Update then
 * fades it in while the other fades out. Every music volume is a per-song gain from GetSongVolume
 * times a fixed starting level times the user's _musicVolume. The mute flags block new playback,
 * and muting music keeps _currentSong so that unmuting can replay it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MusicSFXManager : MonoBehaviour
{
    private bool _musicMuted = false;
    private bool _sfxMuted = false;

    /// <summary>
    /// Fixed base levels multiplied into every music or effect volume; _crossfadeTime is the fade
    /// length in seconds.
    /// </summary>
    const float _musicStartingVolume = 1;
    const float _sfxStartingVolume = 0.8f;
    const float _crossfadeTime = 2;

	[HideInInspector]
	public float _musicVolume = 1;

	[HideInInspector]
	public float _sfxVolume = 1;

	/// <summary>
	/// Fade progress runs from 0 to 1; the two gains below hold the GetSongVolume result for the
	/// clip on the matching music source.
	/// </summary>
	private float _crossfadeVolume;
	private float _audio1MusicVolume;
	private float _audio2MusicVolume;
	private bool _isCrossfade;
	/// <summary>
	/// True while audioSourceMusic1 holds the current song; each finished crossfade flips it.
	/// </summary>
	private bool _isAudio1Music;

	private AudioClip _currentLoopingSfx;
	private AudioClip _currentSong;

    private SoundFactory soundFactory;
	private Globals globals;

    //Music
    public List<AudioClip> songs;

    //SoundsOnHit
    public List<AudioClip> metalSoundsOnHit;
    public List<AudioClip> maleSoundsOnHit;
    public List<AudioClip> femaleSoundsOnHit;
    public List<AudioClip> genericSoundsOnHit;
    public List<AudioClip> footsteps;

	private AudioSource audioSourceSfx;
	private AudioSource audioSourceMusic1;
	private AudioSource audioSourceMusic2;
	private AudioSource audioSourceLoopingSfx;
	private AudioSource audioSourceScrollingText;

	private void Awake()
	{
		_isAudio1Music = true;
		soundFactory = GetComponent<SoundFactory> ();
		// Roles come from the order of the AudioSource components on Globals: first two music,
		// then one-shot effects, looping effect and scrolling text.
		AudioSource[] sources = GameObject.Find ("Globals").GetComponents<AudioSource>();
		audioSourceMusic1 = sources [0];
		audioSourceMusic2 = sources [1];
		audioSourceSfx = sources [2];
		audioSourceLoopingSfx = sources [3];
		audioSourceScrollingText = sources [4];

		globals = GameObject.Find ("Globals").GetComponent<Globals>();
	}

	/// <summary>
	/// Remembers that M was down last frame, so holding the key toggles mute once per press rather
	/// than every frame.
	/// </summary>
	bool muteSwitched = false;
	private void Update()
	{
        if (Input.GetKey(KeyCode.M))
        {
			//mutes/unmutes the game
			if (!muteSwitched)
			{
				// Each flag flips on its own, so if only one was muted they stay opposite after
				// the press.
				ToggleMusicMute();
				ToggleSFXMute();
			}

			muteSwitched = true;
        }
        else
        {
			muteSwitched = false;
        }

		if (_isCrossfade)
		{
			// At 60 frames per second this adds 1/120 per frame, so the fade takes about 120
			// frames.
			_crossfadeVolume += Time.deltaTime / _crossfadeTime;

			// With audio 1 current, source 2 carries the incoming song. Example: halfway through,
			// an incoming Merc Camp Theme at _musicVolume 1 plays at 0.5 × 0.6 × 1 × 1 = 0.3.
			if (_isAudio1Music)
			{
				audioSourceMusic2.volume = _crossfadeVolume * _audio2MusicVolume * _musicStartingVolume * _musicVolume;
				audioSourceMusic1.volume = (1 - _crossfadeVolume) * _audio1MusicVolume * _musicStartingVolume * _musicVolume;
			}
			else
			{
				audioSourceMusic1.volume = _crossfadeVolume * _audio1MusicVolume * _musicStartingVolume * _musicVolume;
				audioSourceMusic2.volume = (1 - _crossfadeVolume) * _audio2MusicVolume * _musicStartingVolume * _musicVolume;
			}

			// The outgoing source stops and gets its full level back for the next time it is
			// reused; flipping _isAudio1Music makes the incoming source current.
			if (_crossfadeVolume >= 1)
			{
				_isCrossfade = false;

				if (_isAudio1Music)
				{
					audioSourceMusic1.Stop();
					audioSourceMusic1.volume = _audio1MusicVolume * _musicStartingVolume * _musicVolume;
				}
				else
				{
					audioSourceMusic2.Stop();
					audioSourceMusic2.volume = _audio2MusicVolume * _musicStartingVolume * _musicVolume;
				}

				_isAudio1Music = !_isAudio1Music;
			}
		}
	}

    /// <summary>
    /// Sets only the current source; during a crossfade Update rewrites both volumes on the next
    /// frame from the new _musicVolume.
    /// </summary>
    public void ChangeMusicVolume(float newVolume)
    {
        _musicVolume = newVolume;

		float songVolume = GetSongVolume(_currentSong);

        if (_isAudio1Music)
        {
            audioSourceMusic1.volume = songVolume * _musicStartingVolume * _musicVolume;
        }
        else
        {
            audioSourceMusic2.volume = songVolume * _musicStartingVolume * _musicVolume;
        }
    }

    public bool IsMusicMuted()
    {
        return _musicMuted;
    }

    public bool IsSoundMuted()
    {
        return _sfxMuted;
    }

    /// <summary>
    /// The flag flips before StopMusic, so StopMusic keeps _currentSong; unmuting replays it from
    /// the start without a fade, or does nothing if no song is stored.
    /// </summary>
    public void ToggleMusicMute()
    {
        _musicMuted = !_musicMuted;
        if (_musicMuted)
        {
            StopMusic();
        }
        else
        {
			DoPlayMusic(_currentSong, false);
        }
    }

	/// <summary>
	/// Exact, case-sensitive match on the clip name; unlisted names and a null clip get 1.
	/// </summary>
	private float GetSongVolume(AudioClip song)
	{
		float songVolume = 1;
		string name = song != null ? song.name : string.Empty;

		if (name == "Techno Arpeggio" || name == "Battle Music 2" || name == "Danger Music" || name == "Dream Theme" 
		    || name == "Mystical Theme" || name == "Traveling" || name == "Boss Battle")
		{
			songVolume = 0.7f;
		}
		if (name == "Merc Camp Theme")
		{
			songVolume = 0.6f;
		}

		return songVolume;
	}

	/// <summary>
	/// A null song does nothing. A fade uses the idle source and a plain play uses the current one:
	/// with audio 1 current, a fade goes to source 2 and a plain play to source 1.
	/// </summary>
	private void DoPlayMusic(AudioClip song, bool isCrossFade = true)
	{
		if (song != null)
		{
			float songVolume = GetSongVolume(song);

			AudioSource audioSource = audioSourceMusic1;
			if ((isCrossFade && _isAudio1Music) || (!isCrossFade && !_isAudio1Music))
			{
				audioSource = audioSourceMusic2;

			}
			if (isCrossFade)
			{
				_isCrossfade = true;
				_crossfadeVolume = 0;

				// The incoming source starts silent, and its gain goes into that source's slot so
				// Update can ramp it up.
				audioSource.volume = 0;
				if (_isAudio1Music)
				{
					_audio2MusicVolume = songVolume;
				}
				else
				{
					_audio1MusicVolume = songVolume;
				}
			}
			else
			{
				// A song without a fade ends a crossfade still running: the incoming source stops
				// and the song plays on the current one, whose gain a later fade starts from.
				if (_isCrossfade)
				{
					_isCrossfade = false;
					(audioSource == audioSourceMusic1 ? audioSourceMusic2 : audioSourceMusic1).Stop();
				}
				if (_isAudio1Music)
				{
					_audio1MusicVolume = songVolume;
				}
				else
				{
					_audio2MusicVolume = songVolume;
				}
				// Restarts the clip from the beginning at its full level.
				audioSource.Stop();
				audioSource.volume = _musicStartingVolume * _musicVolume * songVolume;
			}

			audioSource.loop = true;
			audioSource.clip = song;
			audioSource.Play();
		}
	}

	/// <summary>
	/// Muting stops only the looping effect source; unmuting starts nothing, so a loop must be
	/// requested again.
	/// </summary>
	public void ToggleSFXMute()
	{
		_sfxMuted = !_sfxMuted;

		if (_sfxMuted)
		{
			StopLoopingSound();
		}
	}

	/// <summary>
	/// Resolves the name through SoundFactory and ignores an unknown name.
	/// </summary>
	public void PlaySound(string soundName)
	{
		if (_sfxMuted)
		{
			return;
		}
		
		AudioClip sound = soundFactory.GetSound(soundName);
		if (sound == null)
		{
			return;
		}
		PlaySound(sound);
	}
    
    public void PlaySound(AudioClip sound)
    {
        if (_sfxMuted)
        {
            return;
        }
        
        if (sound == null)
        {
            return;
        }
        // One-shots overlap on the shared source, and the level goes in as PlayOneShot's scale:
        // _sfxVolume 0.5 gives 0.8 × 0.5 = 0.4.
        audioSourceSfx.volume = 1;
        audioSourceSfx.PlayOneShot(sound, _sfxStartingVolume * _sfxVolume);
    }

	public void PlayLoopingSound(string soundName)
	{
		if (_sfxMuted)
		{
			return;
		}
		
		AudioClip sound = soundFactory.GetSound(soundName);
		// A request for the clip already looping leaves it running instead of restarting it; a
		// different clip replaces it, since there is one looping source.
		if (sound == null || sound == _currentLoopingSfx)
		{
			return;
		}
		_currentLoopingSfx = sound;
		audioSourceLoopingSfx.loop = true;
		audioSourceLoopingSfx.clip = sound;
		audioSourceLoopingSfx.volume = _sfxStartingVolume * _sfxVolume;
		audioSourceLoopingSfx.Play();
	}

	public void StopLoopingSound()
	{
		// Clearing the remembered clip lets the same loop be started again later.
		_currentLoopingSfx = null;
		audioSourceLoopingSfx.Stop();
	}

	public void PlayScrollingText()
	{
		if (_sfxMuted)
		{
			return;
		}

		// Restarts the loop on each call, and it runs until StopScrollingText.
		AudioClip sound = soundFactory.GetSound("ScrollingText");
		if (sound == null)
		{
			return;
		}

		audioSourceScrollingText.loop = true;
		audioSourceScrollingText.clip = sound;
		audioSourceScrollingText.volume = _sfxStartingVolume * _sfxVolume;
		audioSourceScrollingText.Play();
	}

	public void StopScrollingText()
	{
		audioSourceScrollingText.Stop();
	}

    /// <summary>
    /// Ignores empty names, the current song's exact name and any request while muted; a muted
    /// request is not recorded.
    /// </summary>
    public void PlayMusic(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }

		if (_currentSong != null && _currentSong.name == name)
		{
			return;
		}
        if (_musicMuted)
        {
            return;
        }
        // The lookup ignores case; no match yields null, which DoPlayMusic ignores.
        AudioClip song = songs.FirstOrDefault(x => x.name.ToLower() == name.ToLower());
        // Fades only when a song is current; names containing Battle or Dream (case-sensitive)
        // always switch at once.
        bool doCrossFade = _currentSong != null;
        if (name.Contains("Battle")) //Don't want crossfade for battle music -- don't need a smooth transition
        {
            doCrossFade = false;
        }
        if (name.Contains("Dream")) //Don't want crossfade for Dream music -- since dream sounds are playing, too
        {
            doCrossFade = false;
        }

        DoPlayMusic(song, doCrossFade);
		// Stored after playing, even when null, so a later call sees no current song and plays
		// without a fade.
		_currentSong = song;
    }

    /// <summary>
    /// Also stops both sources in the middle of a fade; _currentSong is kept while muted so
    /// ToggleMusicMute can resume it.
    /// </summary>
    public void StopMusic()
    {
        audioSourceMusic1.Stop();
        audioSourceMusic2.Stop();

        if (!_musicMuted)
        {
			_currentSong = null;
        }
    }

    /// <summary>
    /// Replays the current song from the beginning on the current source, without a fade.
    /// </summary>
    public void RestartMusic()
    {
        if (_musicMuted)
        {
            return;
        }

		DoPlayMusic(_currentSong, false);
    }

    /// <summary>
    /// The checks are not exclusive, and each match calls PlayMusic, so the last matching branch
    /// decides the song; a repeat of the same name is ignored. Example: "3-pillar dream" matches
    /// the "dream" check and its own, and both give Dream Theme.
    /// </summary>
    public void PlaySceneMusic(string sceneName)
    {
        if (string.IsNullOrEmpty(sceneName))
        {
            return;
        }

        if (sceneName == "title")
        {
            PlayMusic("Techno Arpeggio");
        }
        if (sceneName == "characterCreation")
        {
            PlayMusic("Mystical Theme");
        }

        if (sceneName.Contains("energy tower"))
        {
			// The song depends on whether the named cutscene appears in Globals.cutscenesPlayed.
			if (globals.cutscenesPlayed.Contains("energy collection"))
			{
				PlayMusic("Running Down Tower");
			}
			else
			{
				PlayMusic("Traveling");
			}
        }
        if (sceneName == "merc camp" || sceneName == "camp armory" || sceneName == "camp barracks" || sceneName == "camp command center"
            || sceneName == "camp hangar" || sceneName == "camp mess hall" || sceneName == "camp storage")
        {
            PlayMusic("Merc Camp Theme");
        }
        if (sceneName.Contains("dream"))
        {
            PlayMusic("Dream Theme");
        }
        if (sceneName == "outside camp" || sceneName == "north forest" || sceneName == "south forest" || sceneName == "forest trail")
        {
            PlayMusic("Traveling");
        }
        if (sceneName == "forest hideout" || sceneName == "cave hideout")
        {
            PlayMusic("Mystical Theme");
        }
        if (sceneName == "cave entrance" || sceneName == "cave end" || sceneName == "cave middle") 
        {
            PlayMusic("Running Down Tower");
        }                   
        // Any name containing "2-" takes this path: names with "ship" get Mystical Theme and the
        // rest get Creepy Swamp Theme.
        if (sceneName.Contains("2-"))
        {
            if (sceneName.Contains("ship"))
            {
                PlayMusic("Mystical Theme");
            }
            else
            {
                PlayMusic("Creepy Swamp Theme");
            }
        }
		if (sceneName == "3-clearing")
		{
			if (globals.cutscenesPlayed.Contains("Meeting Spur"))
			{
				PlayMusic("Merc Camp Theme");
			}
			else
			{
				PlayMusic("Traveling");
			}
        }
		if (sceneName == "3-camp" || sceneName == "3-camp entrance")
		{
			PlayMusic("Running Down Tower");
		}
		if (sceneName == "3-pillar dream")
		{
			PlayMusic("Dream Theme");
		}
        // The two exact names are checked before "town", so they get Traveling and not Merc Camp
        // Theme.
        if (sceneName.Contains("4-"))
        {
            if (sceneName == "4-town-approach")
            {
                PlayMusic("Traveling");
            }
            else if (sceneName == "4-outside-goliath")
            {
                PlayMusic("Traveling");
            }
            else if (sceneName.Contains("town"))
            {
                PlayMusic("Merc Camp Theme");
            }
			else
			{
                PlayMusic("Epic Robot Music Part 1");
			}
        }
    }

	public void PlayBattleMusic(string enemyName)
	{
		// The match ignores case; both titles contain Battle, so PlayMusic switches without a
		// fade.
		if (enemyName.ToLower().Contains("boss"))
		{
			PlayMusic("Boss Battle");
		}
		else
		{
			PlayMusic("Battle Music 2");
		}
	}

    public void PlayDrivingMusic()
    {
        PlayMusic("Driving Theme");
    }

    public void PlayHackingMusic()
    {
        PlayMusic("Hacking Theme");
    }

    /// <summary>
    /// Picks evenly from the matching list, since Random.Range with ints excludes the upper bound;
    /// playback goes through PlaySound, so mute applies.
    /// </summary>
    public void PlaySoundOnHit(SoundTypeOnHit soundType)
    {
        if (soundType == SoundTypeOnHit.Generic)
        {
            int soundIndex = UnityEngine.Random.Range(0, genericSoundsOnHit.Count);
            PlaySound(genericSoundsOnHit[soundIndex]);
        }
        if (soundType == SoundTypeOnHit.Male)
        {
            int soundIndex = UnityEngine.Random.Range(0, maleSoundsOnHit.Count);
            PlaySound(maleSoundsOnHit[soundIndex]);
        }
        if (soundType == SoundTypeOnHit.Female)
        {
            int soundIndex = UnityEngine.Random.Range(0, femaleSoundsOnHit.Count);
            PlaySound(femaleSoundsOnHit[soundIndex]);
        }
        if (soundType == SoundTypeOnHit.Metal)
        {
            int soundIndex = UnityEngine.Random.Range(0, metalSoundsOnHit.Count);
            PlaySound(metalSoundsOnHit[soundIndex]);
        }
    }

    public void PlayFootstep()
    {
        int soundIndex = UnityEngine.Random.Range(0, footsteps.Count);
        PlaySound(footsteps[soundIndex]);
    }
}
