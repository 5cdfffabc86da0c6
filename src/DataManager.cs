/*
 * Keeps the current pack, level and car selection. It also holds a PersistentObjectData that is
 * loaded lazily from JSON in PlayerPrefs. Methods that change progress write it back through
 * saveProgress. Unlocking is worked out from activeLevels, a per-pack grid of best place values
 * where 0 means not yet completed. Map positions come from a global level index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Serialization;
using UnityEngine;

public class DataManager : CustomSingleton<DataManager> {
	public int currentPack;

	public int currentLevel;

	public int currentCar;

	public List<object> sceneParams = new List<object>();

	private const string PERSISTENT_DATA_TAG = "persistantDataTag";

	private PersistentObjectData _persistentObject;

	public PersistentObjectData persistentObject {
		get{ 
	
			// Loaded once from PlayerPrefs and then cached until deleteProgress; later reads return the same object.
			if(_persistentObject == null) {
				string savedJson = PlayerPrefs.GetString(PERSISTENT_DATA_TAG);
				if(!string.IsNullOrEmpty(savedJson)) {
					using(Stream stream = generateStreamFromString(savedJson)) {
						_persistentObject = (PersistentObjectData)UnitySerializer.JSONDeserialize(stream);
					}
				} else {
					_persistentObject = new PersistentObjectData();
				}
			}
			return _persistentObject;
		}
	}

	public void deleteProgress() {
		PlayerPrefs.DeleteKey(PERSISTENT_DATA_TAG);
		_persistentObject = null;
	}

	/// <summary>
	/// The stream is rewound to position 0 so the deserializer reads from the start. The writer is
	/// not disposed, which leaves the stream open for the caller.
	/// </summary>
	public Stream generateStreamFromString(string s)
	{
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		writer.Write(s);
		writer.Flush();
		stream.Position = 0;
		return stream;
	}

	/// <summary>
	/// Does nothing if the data was never loaded. With hasToSave false, the JSON is set in
	/// PlayerPrefs but PlayerPrefs.Save is not called.
	/// </summary>
	public void saveProgress(bool hasToSave = true) {
		
		if(_persistentObject != null) {
			PlayerPrefs.SetString(PERSISTENT_DATA_TAG,UnitySerializer.JSONSerialize(_persistentObject));
			if(hasToSave) {
				PlayerPrefs.Save();
			}
		}

	}

	public void initialize() {
		persistentObject.initialize();
		saveProgress(true);
	}

	/// <summary>
	/// The global index is level + 12 * pack, and this returns its remainder mod 9. Pack 1, level 3
	/// gives 15, so map 1 and map level 6.
	/// </summary>
	public int currentMapLevel {
	
		get{ 
	
			return (CustomSingleton<DataManager>.Instance.currentLevel + PersistentObjectData.levelsPerPack * CustomSingleton<DataManager>.Instance.currentPack) % PersistentObjectData.levelsPerMap;
		}
	}

	public int currentMap {
		
		get{ 
			
			return (CustomSingleton<DataManager>.Instance.currentLevel + PersistentObjectData.levelsPerPack * CustomSingleton<DataManager>.Instance.currentPack) / PersistentObjectData.levelsPerMap;
		}
	}
		


	public void resetProgress() {
		persistentObject.resetProgress();
		saveProgress(true);
	}

	public void levelComplete(int place) {

		// Keeps the higher of the new and stored place, so a replay with a lower value never
		// lowers the record.
		persistentObject.activeLevels[currentPack][currentLevel] = Mathf.Max(place,persistentObject.activeLevels[currentPack][currentLevel]);
		saveProgress(true);
		AnalyticsManager.sendEventHit("LevelComplete","Pack" + currentPack,"Level" + currentLevel,place);

	}

	public void setNextLevel() {
		// From the last level of a pack that is not the final one, moves to level 0 of the next
		// pack. Otherwise it advances within the pack, and at the very last level it stays put.
		if(currentPack < PersistentObjectData.maxPacks-1 && currentLevel == PersistentObjectData.levelsPerPack - 1) {
			currentPack++;
			currentLevel = 0;
			return;
		}
		if(currentLevel < PersistentObjectData.levelsPerPack - 1) {
			currentLevel++;

		}
	}

	public bool isPackActive(int pack) {
	
		// Pack 0 is always open. Any other pack opens once the last level of the previous pack has
		// a value above 0.
		return (pack == 0 || persistentObject.activeLevels[pack-1][PersistentObjectData.levelsPerPack-1] > 0);
	}

	public bool isLevelActive(int pack,int level) {
	
		// A level is open when its pack is open and it is level 0, or the previous level or this
		// level has a value above 0.
		return isPackActive(pack) && (level == 0 || persistentObject.activeLevels[pack][level-1] > 0 || persistentObject.activeLevels[pack][level] > 0);
	}

	public void buyNewCar(int index) {
		
		// Pads the list with false up to index, then marks index bought. With 1 entry and index 3,
		// indices 1 to 3 are added as false and 3 is then set true.
		for(int i=persistentObject.boughtCars.Count;i<=index;i++) {
			persistentObject.boughtCars.Add(false);
		}
		persistentObject.boughtCars[index] = true;
		saveProgress(true);
	}

	/// <summary>
	/// Scans packs from the last one down and stops at the first open pack. Within that pack it
	/// selects the highest open level.
	/// </summary>
	public void setLastLevel() {

		for(int pack = PersistentObjectData.maxPacks-1;pack>=0;pack--) {

			if(isPackActive(pack)) {
			
				for(int level = PersistentObjectData.levelsPerPack-1;level >= 0;level--) {
			
					if(isLevelActive(pack,level)) {
						currentPack = pack;
						currentLevel = level;
						break;
					}
				}
				break;
			}

		}
	}

	/// <summary>
	/// Switches Free to Paid only once, so the UserPaid event is sent only on that first change. It
	/// does not call saveProgress itself.
	/// </summary>
	public void onPurchase() {
		if(persistentObject.analyticsUserType == PersistentObjectData.USER_FREE) {
			persistentObject.analyticsUserType = PersistentObjectData.USER_PAID;
			AnalyticsManager.sendEventHit("UserType","UserPaid");
		}
	}
}


[Serializable]
public class PersistentObjectData
{

	/// <summary>
	/// Defaults: car 0 owned, five packs marked bought, both volumes at 1, and a 3 x 12 grid of
	/// zeros.
	/// </summary>
	public PersistentObjectData ()
	{
		allowAds = true;
		skipIntro = false;

		boughtCars = new List<bool> {true};
		boughtPacks = new List<bool> {true,true,true,true,true};
		musicVolume = 1;
		soundVolume = 1;
		analyticsUserType = PersistentObjectData.USER_FREE;
		cameraType = true;

		activeLevels = new List<List<int>>();
		for(int i=0;i<maxPacks;i++) {
			activeLevels.Add(new List<int>());
			for(int j=0;j<levelsPerPack;j++) {
				activeLevels[i].Add(0);
			}
		}

	}
	public const int maxMaps = 4;
	public const int maxPacks = 3;
	public const int levelsPerPack = 12;
	/// <summary>
	/// totalLevels equals maxPacks * levelsPerPack (3 * 12), and 36 / levelsPerMap gives maxMaps.
	/// </summary>
	public const int totalLevels = 36;
	public const int levelsPerMap = 9;

	public bool allowAds {get;set;}
	public bool skipIntro{get;set;}
	public List<bool> boughtCars {get;set;}
	public List<bool> boughtPacks {get;set;}
	public List<List<int>> activeLevels {get;set;}

	public float musicVolume {get;set;}
	public float soundVolume {get;set;}
	public string analyticsUserType {get;set;}
	public bool cameraType{get;set;}

	public const string USER_FREE = "Free";
	public const string USER_PAID = "Paid";


	public void initialize() {
		
	}

	/// <summary>
	/// Clears only the level grid, rebuilding the same zeroed 3 x 12 shape; other settings are
	/// kept.
	/// </summary>
	public void resetProgress() {
		activeLevels = new List<List<int>>();
		for(int i=0;i<maxPacks;i++) {
			activeLevels.Add(new List<int>());
			for(int j=0;j<levelsPerPack;j++) {
				activeLevels[i].Add(0);
			}
		}
	}


}
