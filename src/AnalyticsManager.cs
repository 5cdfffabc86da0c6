/*
 * Sends Google Universal Analytics hits for a persistent singleton. Start loads or creates a
 * client ID in PlayerPrefs and picks a tracking ID from GameManager's game type. It then
 * initializes the shared GoogleUniversalAnalytics instance and applies the stored opt-out. If
 * analytics is enabled, it sends a startup screen view, a preloader screen, a StartSession event,
 * and a one-time batch of system-info events. Later scene loads send screen hits, and static
 * helpers let other code send screen changes and events through the shared instance.
 */
using UnityEngine;

public class AnalyticsManager : CustomUnitySingletonPersistent<AnalyticsManager> {
	/// <summary>
	/// The stored value is 1 for disabled and 0 for enabled.
	/// setPlayerPref_disableAnalyticsByUserOptOut writes it and Start reads it back.
	/// </summary>
	const string disableAnalyticsByUserOptOutPrefKey = "GoogleUniversalAnalytics_optOut";		// set this to a PlayerPref key name to disable the GoogleUniversalAnalytics instance by the user and using a pref from previous runs
	private bool useHTTPS = false;
	
	public string testTrackingID = "UA-XXXXXXXX-3";
	public string mobileTrackingID = "UA-XXXXXXXX-2";			// your tracking ID
	public string webTrackingID = "UA-XXXXXXXX-1";			// your tracking ID
	
	public string appVersion = "0.0.1"; // Sets the AppVersion tag to this specific string, useful if you already manage versioning on app platform
	
	/// <summary>
	/// Prepended to screen names; a scene named Menu is reported as screen-Menu.
	/// </summary>
	private string newLevelAnalyticsEventPrefix = "screen-";
	
	public bool useOfflineCache = true;
	private string sceneName = string.Empty;
	/// <summary>
	/// Static so the static helpers can reach it. Start fills it from
	/// GoogleUniversalAnalytics.Instance.
	/// </summary>
	public static GoogleUniversalAnalytics gua = null;

	private string offlineCacheFileName  = "GUA-offline-queue.dat";

	/// <summary>
	/// Maps the game type to one of the three public IDs; any other value gives null.
	/// </summary>
	private string getTrackingId {

		get{
			switch(CustomUnitySingletonPersistent<GameManager>.Instance.gameType) {
			case GameManager.GameType.test:return testTrackingID;
			case GameManager.GameType.mobile:return mobileTrackingID;
			case GameManager.GameType.web:return webTrackingID;
			default:return null;
			}
		}
	}

	/// <summary>
	/// Whole seconds since 1970-01-01 UTC, truncated to int.
	/// </summary>
	private int getPOSIXTime() {
		return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}

	/// <summary>
	/// Changes the live instance if one exists and saves the choice, so the next Start applies it
	/// too.
	/// </summary>
	public static void setPlayerPref_disableAnalyticsByUserOptOut(bool analyticsDisabled) {
		if(gua!=null) {
			gua.analyticsDisabled = analyticsDisabled;
		}
		PlayerPrefs.SetInt (disableAnalyticsByUserOptOutPrefKey, (analyticsDisabled ? 1 : 0));
		PlayerPrefs.Save ();
	}
	
	void Start () {

		// Creation of the configuration. 
		string clientID = string.Empty;
		if(PlayerPrefs.HasKey( "GoogleUniversalAnalytics_clientID" ))
			clientID = PlayerPrefs.GetString( "GoogleUniversalAnalytics_clientID" );
		// Made again when missing or shorter than 8 characters. It is 8 uppercase hex digits of
		// POSIX time plus 8 lowercase hex digits of a non-negative random int. A random value of
		// 42 adds 0000002a, for 16 characters in all.
		if(clientID.Length < 8 || !PlayerPrefs.HasKey( "GoogleUniversalAnalytics_clientID" ) ) {
			clientID = getPOSIXTime().ToString("X8") + UnityEngine.Random.Range(0, int.MaxValue).ToString("x8");
			PlayerPrefs.SetString( "GoogleUniversalAnalytics_clientID", clientID );
			PlayerPrefs.Save();
		}
		
		string trackingOfflineCacheFilePathname = string.Empty;
		// With the cache off or no file name, the path stays empty.
		if(useOfflineCache && offlineCacheFileName != null && offlineCacheFileName.Length > 0)
			trackingOfflineCacheFilePathname = Application.persistentDataPath + '/' + offlineCacheFileName;

		// Keeps an existing shared instance and only fetches the singleton when none is set yet.
		if(gua == null)
			gua = GoogleUniversalAnalytics.Instance;
		gua.initialize(
				this, 
				getTrackingId, 
				clientID, 
				CustomUnitySingletonPersistent<GameManager>.Instance.bundleId, 
				appVersion,
				useHTTPS, 
				trackingOfflineCacheFilePathname);


		// The stored pref overrides the instance's flag only when the key exists.
		if(PlayerPrefs.HasKey( disableAnalyticsByUserOptOutPrefKey ))
			gua.analyticsDisabled = (PlayerPrefs.GetInt( disableAnalyticsByUserOptOutPrefKey, 0 ) != 0);
		
		
		// When analytics is disabled, every startup hit below is skipped.
		if (!gua.analyticsDisabled) {
			
			
			// Sample screen view (recomended to start Analytics sesisons)
			// Implementing app/game initialized and leaving ScreenView clean, so analytics can track single session views and app first load
			gua.beginHit(GoogleUniversalAnalytics.HitType.Screenview);
			// The color depth is reported as 32 or 16 from the handheld display buffer setting.
			gua.addScreenResolution(Screen.currentResolution.width, Screen.currentResolution.height);
			gua.addScreenColors(Handheld.use32BitDisplayBuffer ? 32 : 16);
			gua.addUserLanguage(Application.systemLanguage.ToString());
			gua.addScreenName(newLevelAnalyticsEventPrefix + Application.loadedLevelName);
			gua.sendHit();
			
			gua.sendAppScreenHit(newLevelAnalyticsEventPrefix + "Preloader");
			
			gua.sendEventHit("StartSession", "StartSession");		// start new Analytics Session and split remaining sessions anlytics time

			// System info is sent only when hits can be queued offline or delivered now.
			if(useOfflineCache || gua.internetReachable) {
				
				// Sent once per install. The marker key is written with the current POSIX time
				// after the batch, so later runs skip it.
				if(!PlayerPrefs.HasKey( "GoogleUniversalAnalytics_SystemInfo_since_v001" )  ) {
					
					gua.sendEventHit("SystemInfo_since_v001", "ScreenDPI", ((int)Screen.dpi).ToString(), (int)Screen.dpi);
					gua.sendEventHit("SystemInfo_since_v001", "ScreenResolution", Screen.currentResolution.width + "x" + Screen.currentResolution.height);
					gua.sendEventHit("SystemInfo_since_v001", "ViewportSize", Screen.width + "x" + Screen.height);
					gua.sendEventHit("SystemInfo_since_v001", "operatingSystem", SystemInfo.operatingSystem);
					gua.sendEventHit("SystemInfo_since_v001", "processorType", SystemInfo.processorType);
					gua.sendEventHit("SystemInfo_since_v001", "processorCount", SystemInfo.processorCount.ToString(), SystemInfo.processorCount);
					// The label is rounded down to a multiple of 128 while the value stays exact.
					// For 3000 the label is 128 * 23 = 2944.
					gua.sendEventHit("SystemInfo_since_v001", "systemMemorySize", (128 * (SystemInfo.systemMemorySize / 128)).ToString(), SystemInfo.systemMemorySize);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsMemorySize", (16 * (SystemInfo.graphicsMemorySize / 16)).ToString(), SystemInfo.graphicsMemorySize);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsDeviceName", SystemInfo.graphicsDeviceName);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsDeviceVendor", SystemInfo.graphicsDeviceVendor);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsDeviceID", SystemInfo.graphicsDeviceID.ToString(), SystemInfo.graphicsDeviceID);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID.ToString(), SystemInfo.graphicsDeviceVendorID);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
					gua.sendEventHit("SystemInfo_since_v001", "graphicsShaderLevel", SystemInfo.graphicsShaderLevel.ToString(), SystemInfo.graphicsShaderLevel);
					{
						// The thresholds fall in order, so the last true test sets the step. A
						// fillrate of 12345 gets step 2000 and label 12000; 3700 gets step 500 and
						// label 3500.
						int fillrateStep = 5000;
						if(SystemInfo.graphicsPixelFillrate < 40000)
							fillrateStep = 2000;
						if(SystemInfo.graphicsPixelFillrate < 10000)
							fillrateStep = 1000;
						if(SystemInfo.graphicsPixelFillrate <  4000)
							fillrateStep =  500;
						if(SystemInfo.graphicsPixelFillrate <  1300)
							fillrateStep =  100;
						if(SystemInfo.graphicsPixelFillrate <   200)
							fillrateStep =   20;
						if(SystemInfo.graphicsPixelFillrate <   100)
							fillrateStep =   10;
						
						gua.sendEventHit("SystemInfo_since_v001", "graphicsPixelFillrate", (fillrateStep * (SystemInfo.graphicsPixelFillrate / fillrateStep)).ToString(), SystemInfo.graphicsPixelFillrate);
					}
					gua.sendEventHit("SystemInfo_since_v001", "deviceType", SystemInfo.deviceType.ToString());
					// The label is rounded down to a multiple of 512; for example 8000 becomes
					// 7680.
					gua.sendEventHit("SystemInfo_since_v001", "maxTextureSize", (512 * (SystemInfo.maxTextureSize / 512)).ToString(), SystemInfo.maxTextureSize);
					gua.sendEventHit("SystemInfo_since_v001", "supports3DTextures", SystemInfo.supports3DTextures ? "yes" : "no", SystemInfo.supports3DTextures ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsComputeShaders", SystemInfo.supportsComputeShaders ? "yes" : "no", SystemInfo.supportsComputeShaders ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsInstancing", SystemInfo.supportsInstancing ? "yes" : "no", SystemInfo.supportsInstancing ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "npotSupport", SystemInfo.npotSupport.ToString());
					gua.sendEventHit("SystemInfo_since_v001", "supportsShadows", SystemInfo.supportsShadows ? "yes" : "no", SystemInfo.supportsShadows ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsRenderTextures", SystemInfo.supportsRenderTextures ? "yes" : "no", SystemInfo.supportsRenderTextures ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportedRenderTargetCount", SystemInfo.supportedRenderTargetCount.ToString(), SystemInfo.supportedRenderTargetCount);
					gua.sendEventHit("SystemInfo_since_v001", "deviceModel", SystemInfo.deviceModel);
					gua.sendEventHit("SystemInfo_since_v001", "supportsAccelerometer", SystemInfo.supportsAccelerometer ? "yes" : "no", SystemInfo.supportsAccelerometer ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsGyroscope", SystemInfo.supportsGyroscope ? "yes" : "no", SystemInfo.supportsGyroscope ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsLocationService", SystemInfo.supportsLocationService ? "yes" : "no", SystemInfo.supportsLocationService ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsVibration", SystemInfo.supportsVibration ? "yes" : "no", SystemInfo.supportsVibration ? 1 : 0);
					gua.sendEventHit("SystemInfo_since_v001", "supportsImageEffects", SystemInfo.supportsImageEffects ? "yes" : "no", SystemInfo.supportsImageEffects ? 1 : 0);
					
						PlayerPrefs.SetInt( "GoogleUniversalAnalytics_SystemInfo_since_v001", getPOSIXTime() );
						PlayerPrefs.Save ();
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Sends a screen hit only when the loaded scene name differs from the last one, so reloading
	/// the same scene sends nothing. The local gua hides the static field.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		
		// Logging new sceneName Game View as new screen on Google Analytics
		if(!sceneName.Equals(Application.loadedLevelName)) {
			sceneName = Application.loadedLevelName;
			GoogleUniversalAnalytics gua = GoogleUniversalAnalytics.Instance;
			gua.sendAppScreenHit(newLevelAnalyticsEventPrefix + sceneName);
		}
		
	}
	
	void OnDisable() {
		
		// Closes the offline cache file that initialize was given.
		gua.closeOfflineCacheFile();
	}
	
	public static void changeScreen(string newScreenName) {
		gua.sendAppScreenHit(newScreenName);
	}
	
	/// <summary>
	/// Does nothing when Start has not set the shared instance yet.
	/// </summary>
	public static void sendEventHit(string eventCategory, string eventAction, string eventLabel = null, int eventValue = -1) {
		
		if (gua != null) {
			gua.sendEventHit(eventCategory, eventAction, eventLabel, eventValue);
		}
	}
	
	/// <summary>
	/// Sends a transaction hit and an item hit under one ID made of the client ID plus a random
	/// number, in EUR with shipping 0. For quantity 2, price 0.99 and tax 0.29, the sum is 1.98 and
	/// the total tax is 0.58.
	/// </summary>
	public void sendTransaction(string itemCategory, string itemCode, string itemName, int itemQuantity = 1, int tier = 0, double itemPrice = 0.99, double tax = 0.29){
		string currencyCode = "EUR";
		string transationId = gua.clientID+Random.Range(0, 1000000000); // random suffix to prevent duplicates
		double itemSum = itemQuantity*itemPrice; //2 of 0.99 means 1.98
		double totalTax = itemQuantity*tax;
	
		gua.sendTransactionHit(transationId, "Game Purchase", itemSum, 0, totalTax, currencyCode);
		gua.sendItemHit(transationId, itemName, itemSum, itemQuantity, itemCode, itemCategory, currencyCode);
	}

}
