using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Plays the game's sounds on four sources of its own: the background music, the effects (the
/// GameManager's sound states and the other sounds), the player's sounds and the NPCs' sounds.
/// Each sound's clip is the asset "Sounds/NAME" in Resources, NAME being the enum member's name.
/// Effects play only while UserPrefs.isSound is on, music only while UserPrefs.isMusic is on, and
/// nothing plays on a muted source.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	// Numbered as Constants' player sound ids. JUMPSOUND is the hoof scrape of the aggressive
	// stance: the same animation event plays it in game and as id 3 on the selection menu.
	public enum playerSounds
	{
		RUNSOUND = Constants.PLAYER_RUN_SOUND_ID,
		WALKSOUND = Constants.PLAYER_WALK_SOUND_ID,
		ATTACKSOUND = Constants.PLAYER_ATTACK_SOUND_ID,
		JUMPSOUND = Constants.PLAYER_SCRAP_SOUND_ID,
		MOOSOUND = Constants.PLAYER_MOO_SOUND_ID
	}

	// Numbered as Constants' human voice ids: a male civilian screams, a female one too, a
	// bullfighter grunts.
	public enum NPCTYPE
	{
		CIVILIAN = Constants.MALE_SCREAM_SOUND_ID,
		FEMALECIVILIAN = Constants.FEMALE_SCREAM_SOUND_ID,
		BULLFIGHTER = Constants.MALE_GRUNT_SOUND_ID,
		MALESCREECH = Constants.MALE_SCREECH_SOUND_ID
	}

	// The third group of Constants' ids; 1 is played when a challenge is completed.
	private enum otherSounds
	{
		GUNSHOT = Constants.GUN_SHOT_SOUND_ID,
		CHALLENGECOMPLETESOUND
	}

	private const string SOUNDS_PATH = "Sounds/";

	[HideInInspector]
	public AudioSource BackgroundSoundSource;
	private AudioSource effectSource;
	private AudioSource playerSource;
	private AudioSource npcSource;
	// True while the run footstep is the player source's clip.
	private bool runOnPlayerSource;

	protected override void Awake()
	{
		base.Awake();
		if (isDuplicate) return;

		BackgroundSoundSource = CreateSource(true);
		effectSource = CreateSource(false);
		playerSource = CreateSource(false);
		npcSource = CreateSource(false);
	}

	AudioSource CreateSource(bool loop)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = loop;
		return source;
	}

	// The music starts a frame later, once every Start (the GameManager's loads the settings) has
	// run.
	IEnumerator Start()
	{
		yield return null;
		PlayMusic(GameManager.SoundState.MENUSOUND.ToString());
	}

	AudioClip GetClip(string soundName)
	{
		return Resources.Load<AudioClip>(SOUNDS_PATH + soundName);
	}

	bool CanPlayEffect(AudioSource source)
	{
		return UserPrefs.isSound && !source.mute;
	}

	void PlayEffect(AudioSource source, string soundName)
	{
		if (!CanPlayEffect(source)) return;
		Debug.Log("Sound: " + soundName);
		source.PlayOneShot(GetClip(soundName));
	}

	void PlayMusic(string soundName)
	{
		BackgroundSoundSource.clip = GetClip(soundName);
		if (!UserPrefs.isMusic || BackgroundSoundSource.mute) return;
		Debug.Log("Sound: " + soundName);
		BackgroundSoundSource.Play();
	}

	/// <summary>
	/// Plays the GameManager's current sound state, or mutes or unmutes for the four mute states.
	/// </summary>
	public void PlaySound()
	{
		GameManager.SoundState state = SingeltonBase<GameManager>.Instance.GetSoundState();
		switch (state)
		{
		case GameManager.SoundState.NONE:
			break;
		case GameManager.SoundState.MUTESOUND:
			MuteSound();
			break;
		case GameManager.SoundState.UNMUTESOUND:
			UnMuteSound();
			break;
		case GameManager.SoundState.MUTEMUSIC:
			MuteMusic();
			break;
		case GameManager.SoundState.UNMUTEMUSIC:
			UnMuteMusic();
			break;
		case GameManager.SoundState.MENUSOUND:
		case GameManager.SoundState.GAMEPLAYSOUND:
		case GameManager.SoundState.NIGHTBGSOUND:
			PlayMusic(state.ToString());
			break;
		default:
			PlayEffect(effectSource, state.ToString());
			break;
		}
	}

	public void MuteSound()
	{
		effectSource.mute = true;
		playerSource.mute = true;
		npcSource.mute = true;
	}

	// Unmutes only as far as the player's setting allows.
	public void UnMuteSound()
	{
		effectSource.mute = !UserPrefs.isSound;
		playerSource.mute = !UserPrefs.isSound;
		npcSource.mute = !UserPrefs.isSound;
	}

	public void MuteMusic()
	{
		BackgroundSoundSource.mute = true;
	}

	public void UnMuteMusic()
	{
		BackgroundSoundSource.mute = !UserPrefs.isMusic;
		if (!BackgroundSoundSource.mute && !BackgroundSoundSource.isPlaying && BackgroundSoundSource.clip != null)
		{
			Debug.Log("Sound: " + BackgroundSoundSource.clip.name);
			BackgroundSoundSource.Play();
		}
	}

	/// <summary>
	/// Silences the music; the effects source stays on while the sound setting is on, so the level
	/// fail sound is heard.
	/// </summary>
	public void muteMusicExceptEffectSource()
	{
		BackgroundSoundSource.mute = true;
		effectSource.mute = !UserPrefs.isSound;
	}

	public void playPlayerSound(int soundID)
	{
		if (!Enum.IsDefined(typeof(playerSounds), soundID))
		{
			Debug.LogWarning("SoundManager: no player sound " + soundID);
			return;
		}
		playerSounds sound = (playerSounds)soundID;
		if (!CanPlayEffect(playerSource)) return;

		Debug.Log("Sound: " + sound);
		AudioClip clip = GetClip(sound.ToString());
		// Footsteps play as the source's clip, so that stopRunSound can cut the run short.
		if (sound == playerSounds.RUNSOUND || sound == playerSounds.WALKSOUND)
		{
			playerSource.clip = clip;
			runOnPlayerSource = sound == playerSounds.RUNSOUND;
			playerSource.Play();
		}
		else
		{
			playerSource.PlayOneShot(clip);
		}
	}

	public void stopRunSound()
	{
		if (runOnPlayerSource && playerSource.isPlaying)
		{
			playerSource.Stop();
			runOnPlayerSource = false;
		}
	}

	public void playNPCSound(NPCTYPE npcType)
	{
		PlayEffect(npcSource, npcType.ToString());
	}

	public void playOtherSound(int soundID)
	{
		if (!Enum.IsDefined(typeof(otherSounds), soundID))
		{
			Debug.LogWarning("SoundManager: no other sound " + soundID);
			return;
		}
		PlayEffect(effectSource, ((otherSounds)soundID).ToString());
	}
}
