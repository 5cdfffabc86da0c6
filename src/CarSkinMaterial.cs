/*
 * Gives every listed object the material at the same index and turns the spotlight on only for
 * index 2.
 */
using UnityEngine;

public class CarSkinMaterial : MonoBehaviour
{
	[System.Serializable]
	public class GameObjectMaterial
	{
		public GameObject gameObject;
		public Material[] materials;

		public void setMaterial(int index)
		{
			// Every materials array needs an entry at this index.
			gameObject.renderer.material = materials[index];
		}
	}

	public GameObjectMaterial[] objects;
	public GameObject spotLight;
	
	void Start() 
	{
	}
	
	void Update() 
	{
	}

	public void setMaterial(int index)
	{
		foreach (GameObjectMaterial g in objects)
		{
			g.setMaterial(index);
		}
		spotLight.SetActive(index == 2);
	}
}
