using UnityEngine;

public class SoundEffect : MonoBehaviour {
	/// <summary>
	/// Plays the sound of that name from Resources on a new object, unless sound is off.
	/// </summary>
	public static void PlayEffect(string name, float volume, float pitch, float delay)
	{
		if(!GameData.isSoundOn)
			return;
		AudioSource source = new GameObject(name).AddComponent<AudioSource>();
		source.clip = (AudioClip)Resources.Load(name);
		source.volume = volume;
		source.pitch = pitch;
		source.PlayDelayed(delay);
	}
}
