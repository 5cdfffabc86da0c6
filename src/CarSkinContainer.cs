/*
 * Activates only the skin at the saved car index and keeps it in currentSkin.
 */
using UnityEngine;

public class CarSkinContainer : MonoBehaviour
{
	public CarSkinElement[] cars;

	[HideInInspector]
	public CarSkinElement currentSkin;

	void Awake()
	{
		// A saved index outside the cars array throws here.
		currentSkin = cars[DataManager.Instance.currentCar];

		for (int i = 0; i < cars.Length; i++) {
			if (i == DataManager.Instance.currentCar) {
				cars[i].gameObject.SetActive(true);
			}
			else {
				cars[i].gameObject.SetActive(false);
			}
		}
	}

	void Start() 
	{
	}
}
