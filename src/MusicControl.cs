using UnityEngine;

// The background music (Main.gMusicControl): each kind of battle's track, from Resources, on
// the music player, unless music is muted.
public class MusicControl
{
	public AudioSource source;

	public void Play(string track)
	{
		if (source != null && !Main.IsMusicMute())
		{
			source.clip = Resources.Load<AudioClip>(track);
			source.Play();
		}
	}

	public void PlayBattleBGM() { Play("Audio/bgm_battle"); }
	public void PlayPVPBattleBGM() { Play("Audio/bgm_pvp"); }
	public void PlayBossBGM() { Play("Audio/bgm_boss"); }
	public void PlayNormalBGM() { Play("Audio/bgm_main"); }
}
