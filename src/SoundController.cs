using UnityEngine;

/// <summary>
/// Plays clips by name, sounds on one source and music on another; the switches start from the
/// saved sound setting.
/// </summary>
public class SoundController : MonoBehaviour {
	public static SoundController instance;
	public static bool SoundSwitch = true;
	static bool musicOn = true;

	public AudioClip[] clips;
	AudioSource sound;
	AudioSource music;

	/// <summary>
	/// Switching music off silences the music that plays; switching it on lets it be heard again.
	/// </summary>
	public static bool MusicSwitch
	{
		get { return musicOn; }
		set
		{
			musicOn = value;
			if(instance != null) instance.music.mute = !value;
		}
	}

	void Awake()
	{
		instance = this;
		sound = gameObject.AddComponent<AudioSource>();
		music = gameObject.AddComponent<AudioSource>();
		SoundSwitch = Globals.instance.snd;
		MusicSwitch = Globals.instance.snd;
	}

	public static void SoundPlay(string name, bool loop)
	{
		if(SoundSwitch) instance.Play(instance.sound, name, loop);
	}

	public static void MusicPlay(string name, bool loop)
	{
		instance.Play(instance.music, name, loop);
	}

	void Play(AudioSource source, string name, bool loop)
	{
		foreach(AudioClip clip in clips)
		{
			if(clip.name != name) continue;
			source.clip = clip;
			source.loop = loop;
			source.Play();
		}
	}
}
