/*
 * Runs one parking level: Start enables the saved level and places the car, and startGame begins
 * play. Each Game frame counts time, aims a guide arrow and tests the car against the parking
 * spots in array order, winning after the last one. carCollision spends a life per hit and sets
 * Lose at zero, and both endings open their UI through delayed Invoke calls.
 */
using UnityEngine;

public class ParkingManager : CustomUnitySingleton<ParkingManager> 
{	
	/// <summary>
	/// One level's scene root, car start pose and parking spots, which must be reached in order.
	/// </summary>
	[System.Serializable]
	public class LevelClass
	{
		public GameObject container;
		public Transform startCar;
		public GameObject[] parkingSpotArray;
	}

	public enum ParkingState
	{
		Pause,
		Init,
		Game,
		Win,
		Lose
	};
	
	private const float UI_WIN_DELAY = 0.8f;

	/// <summary>
	/// The car parks only when all three hold: under 1.8 units away, under 12 degrees of yaw
	/// difference and slower than 5.
	/// </summary>
	private const float MAX_DISTANCE_TO_PARK = 1.8f;
	private const float MAX_ROTATION_TO_PARK = 12f;
	private const float MAX_VELOCITY_TO_PARK = 5f;
	
	private const int MAX_HEALTH = 3;

	/// <summary>
	/// Static, so it outlives scene reloads and the web tutorial runs only once per session.
	/// </summary>
	static bool isTutorialDone = false;

	public LevelClass[] levelArray;

	[HideInInspector]
	public LevelClass currentLevel;

	[HideInInspector]
	public ParkingState currentState = ParkingState.Init;
	
	public GameObject cinematicIntro;

	public GameObject playerCar;

	public GameObject arrowCarPrefab;
	private GameObject arrowCar;

	public int health = MAX_HEALTH;
	
	[HideInInspector]
	public float levelTime;

	private Vector3 ARROW_OFFSET = new Vector3(0, 5, 0);
	
	private int _currentParkingIndex;
	
	void Start() 
	{
		currentLevel = levelArray [DataManager.Instance.currentMapLevel];

		for (int i = 0; i < levelArray.Length; i++) {
			if (i != DataManager.Instance.currentMapLevel) {
				levelArray [i].container.SetActive (false);
			} else {
				levelArray [i].container.SetActive (true);
			}
		}
		
		playerCar.transform.position = currentLevel.startCar.position;
		playerCar.transform.setEulerY(currentLevel.startCar.eulerAngles.y);
		
		if (DataManager.Instance.persistentObject.skipIntro) {
			cinematicIntro.SetActive(false);
		} else {
			cinematicIntro.SetActive(true);
		}
		
		// Acts only when skipIntro is set: it jumps past the cinematic and clears the flag so the
		// next load plays the intro.
		TransitionManager.Instance.endCallback = () => {
			if (DataManager.Instance.persistentObject.skipIntro) {
				cinematicComplete();
				DataManager.Instance.persistentObject.skipIntro = false;
			} 
		};
	}
	
	public void cinematicComplete()
	{
		cinematicIntro.SetActive(false);
		// cameraType true selects the free camera, false the follow camera.
		CameraManager.Instance.type = DataManager.Instance.persistentObject.cameraType ? CameraManager.GameCameraType.free : CameraManager.GameCameraType.follow;
	
		// Only the first web play gets the tutorial; later plays and other builds start the timer
		// at once.
		if (!isTutorialDone && GameManager.Instance.gameType == GameManager.GameType.web) {
			LevelUIManager.Instance.startTutorial();
			isTutorialDone = true;
		} else {
			LevelUIManager.Instance.startTimer();
		}
	}

	public void tutorialDone()
	{
		LevelUIManager.Instance.startTimer();
	}

	public void startGame()
	{
		currentState = ParkingState.Game;
	}
	
	void Update() 
	{
		if (currentState == ParkingState.Game) {
			levelTime += Time.deltaTime;

			updateArrow();
			
			// DeltaAngle wraps the difference, so yaws of 355 and 5 differ by 10 and count as
			// aligned.
			if (Vector3.Distance(playerCar.transform.position, currentLevel.parkingSpotArray[_currentParkingIndex].transform.position) < MAX_DISTANCE_TO_PARK
			    && Mathf.Abs(Mathf.DeltaAngle(playerCar.transform.eulerAngles.y, currentLevel.parkingSpotArray[_currentParkingIndex].transform.eulerAngles.y)) < MAX_ROTATION_TO_PARK) {
				if (playerCar.rigidbody.velocity.magnitude < MAX_VELOCITY_TO_PARK) {
					
					// Every spot but the last only moves the index on; the last one ends the
					// level.
					if (_currentParkingIndex == currentLevel.parkingSpotArray.Length - 1) { // win
						currentState = ParkingState.Win;
						LevelUIManager.Instance.Invoke("winGame", UI_WIN_DELAY);
					} else {
						_currentParkingIndex++;
					}
				}
			}
		}
	}

	void updateArrow()
	{
		if (arrowCar != null) {
			// Hidden once the car is within 5 units of the target spot.
			arrowCar.SetActive((Vector3.Distance(playerCar.transform.position, currentLevel.parkingSpotArray[_currentParkingIndex].transform.position) > 5));
			arrowCar.transform.position = playerCar.transform.position + ARROW_OFFSET;
			// The target is raised to the arrow's height so the arrow turns only about the
			// vertical axis.
			arrowCar.transform.LookAt(new Vector3(currentLevel.parkingSpotArray[_currentParkingIndex].transform.position.x, arrowCar.transform.position.y , currentLevel.parkingSpotArray[_currentParkingIndex].transform.position.z));
		} else {
			if (arrowCarPrefab != null) {
				// Created on the first Game frame, so the arrow starts steering on the next one.
				arrowCar = (GameObject) Instantiate(arrowCarPrefab);
			}
		}
	}
	
	public void carCollision()
	{
		// Ignored once health reaches zero, after a win and while paused, so those hits change nothing.
		if (health > 0 && currentState != ParkingState.Win && currentState != ParkingState.Pause) {
			LevelUIManager.Instance.hitCar();
			
			// Passes the lives lost before this hit: 0 for the first, then 1, then 2.
			LevelUIManager.Instance.lifeLost(MAX_HEALTH-health);
			
			health--;
			
			// Lose ends Update's checks, and the health test stops further hits.
			if (health <= 0) {
				currentState = ParkingState.Lose;
				LevelUIManager.Instance.Invoke("lostGame", UI_WIN_DELAY);
			}
		}
	}
}
