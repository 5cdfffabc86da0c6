/*
 * Persistent singleton exposing the music and sound volumes stored in DataManager's persistent
 * object. Setting either volume applies it to its AudioController category and saves progress at
 * once.
 */
using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager>
{
	public string startMusicName = "AmbianceMusic1";
	public string musicCategoryName = "Music";
	public string soundCategoryName = "Sound";

	public float musicVolume{
		get{
			return CustomSingleton<DataManager>.Instance.persistentObject.musicVolume;
		}
		// Every assignment triggers its own save, so repeated changes each write progress.
		set{
			CustomSingleton<DataManager>.Instance.persistentObject.musicVolume = value;
			AudioController.SetCategoryVolume(musicCategoryName, value);
			CustomSingleton<DataManager>.Instance.saveProgress(true);
		}
	}
	public float soundVolume{
		get{
			return CustomSingleton<DataManager>.Instance.persistentObject.soundVolume;
		}
		set{
			CustomSingleton<DataManager>.Instance.persistentObject.soundVolume = value;
			AudioController.SetCategoryVolume(soundCategoryName, value);
			CustomSingleton<DataManager>.Instance.saveProgress(true);
		}
	}

	void Start()
	{
		// Stored volumes are applied before PlayMusic, so the start music begins at the saved
		// level.
		AudioController.SetCategoryVolume(musicCategoryName, CustomSingleton<DataManager>.Instance.persistentObject.musicVolume);
		AudioController.SetCategoryVolume(soundCategoryName, CustomSingleton<DataManager>.Instance.persistentObject.soundVolume);
		AudioController.PlayMusic(startMusicName);
	}
}
