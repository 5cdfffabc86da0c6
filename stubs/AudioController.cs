// Stand-in for the audio toolkit (AudioController): prints what would play and at which category volume.
using System.Collections.Generic;
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	static MonoBehaviour instance;

	protected virtual void Awake() {
		instance = this;
	}

	public static bool DoesInstanceExist() {
		return instance != null;
	}
}

public class AudioController : SingletonMonoBehaviour<AudioController> {
	static Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

	static float volume(string category) {
		float value;
		return categoryVolumes.TryGetValue(category, out value) ? value : 1f;
	}

	/// <summary>
	/// Returns nothing in this stub, while the toolkit's Play returns the AudioObject it starts.
	/// </summary>
	public static void Play(string name) {
		Host.Print("Audio: play " + name + " (Sound volume " + volume("Sound") + ")");
	}

	public static void PlayMusic(string name) {
		Host.Print("Audio: music " + name + " (Music volume " + volume("Music") + ")");
	}

	public static void SetCategoryVolume(string category, float value) {
		categoryVolumes[category] = value;
		Host.Print("Audio: " + category + " volume " + value);
	}
}
