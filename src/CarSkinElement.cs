/*
 * Holds one skin's brake and reverse light objects.
 */
using UnityEngine;

public class CarSkinElement : MonoBehaviour
{
	public GameObject brakeLights;
	public GameObject reverseLights;

	void Start() 
	{
	}
}
