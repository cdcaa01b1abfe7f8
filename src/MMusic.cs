/*
 * The music: loops the object's AudioSource at the shared music volume; a new volume applies at
 * once to every music object playing.
 */
using UnityEngine;

public class MMusic : MonoBehaviour
{
	private static float _volume = -1;

	/// <summary>
	/// 0..1; the saved value until it is set (-1 marks "not read yet").
	/// </summary>
	public static float volume
	{
		get
		{
			if (_volume < 0)
			{
				_volume = MApplication.instance.profile.musicVolume;
			}
			return _volume;
		}
		set
		{
			_volume = value;
			foreach (MMusic m in FindObjectsOfType<MMusic>())
			{
				m.GetComponent<AudioSource>().volume = value;
			}
		}
	}

	void Start()
	{
		AudioSource source = GetComponent<AudioSource>();
		source.loop = true;
		source.volume = volume;
		source.Play();
	}
}
