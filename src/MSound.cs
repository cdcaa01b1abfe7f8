/*
 * A sound effect: play() plays the object's AudioSource at the shared sound volume, and not at all
 * while the volume is 0.
 */
using UnityEngine;

public class MSound : MonoBehaviour
{
	private static float _volume = -1;

	/// <summary>
	/// 0..1 for every sound; the saved value until it is set (-1 marks "not read yet").
	/// </summary>
	public static float volume
	{
		get
		{
			if (_volume < 0)
			{
				_volume = MApplication.instance.profile.soundVolume;
			}
			return _volume;
		}
		set { _volume = value; }
	}

	public void play(float delay = 0)
	{
		if (volume == 0)
		{
			return;
		}
		AudioSource source = GetComponent<AudioSource>();
		source.volume = volume;
		if (delay > 0)
		{
			source.PlayDelayed(delay);
		}
		else
		{
			source.Play();
		}
	}

	public bool isPlaying()
	{
		return GetComponent<AudioSource>().isPlaying;
	}
}
