/*
 * Each frame, sets this object's LensFlare brightness to strength divided by its distance to the
 * main camera, clamped between 10 and 100.
 */
using UnityEngine;

public class DimFlares : MonoBehaviour
{
		
		public float strength = 4f;

		void Start ()
		{		
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(Camera.main != null)
			{
				float distance = Mathf.Clamp(Vector3.Distance(Camera.main.transform.position, transform.position), 10, 100);
			gameObject.GetComponent<LensFlare>().brightness = strength / distance ;
			}
		}
}
