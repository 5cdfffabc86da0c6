/*
 * At start, gives this object's renderer one randomly chosen material from materials.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour
{
	public Material[] materials;
	// Use this for initialization
	void Start ()
	{
		transform.renderer.material = materials[Random.Range(0, materials.Length)];
	}
	
}
