/*
 * Keeps a UITable filled with a set number of copies of one template object, in play mode when
 * refreshOnAwake is set and every frame while editing. refresh brings elementsList to exactly
 * number entries named element00, element01 and so on, cloning the template under this object and
 * destroying extras, then repositions the table. A template that is already a child of this object
 * is used itself as entry 0; otherwise a copy takes that slot and isPrefab is set so that later
 * clears destroy it too. Changing the template rebuilds the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UITable))]
[ExecuteInEditMode]
public class DynamicTable : MonoBehaviour
{

	private const string NAME_PREFIX = "element";


	public int number = 1;
	public GameObject element;
	public bool refreshOnAwake;
	
	
	private UITable uiTable = null;
	[SerializeField, HideInInspector]
	private bool isPrefab = false;
	/// <summary>
	/// Not serialized, so it is null after a reload and the first refresh rebuilds from the
	/// serialized elementsList, using the serialized isPrefab to decide whether slot 0 may be
	/// destroyed.
	/// </summary>
	private GameObject firstElement = null;
	
	[HideInInspector]
	public List<GameObject> elementsList = new List<GameObject>();
	
	void Awake()
	{
		if (refreshOnAwake)
		{
			refresh();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!Application.isPlaying)
		{
			refresh();	
		}
	}
	
	public void refresh()
	{
		if (uiTable==null) uiTable = gameObject.GetComponent<UITable>();
		
		// A zero count or a missing template clears the copies and resets firstElement, so setting
		// a template later starts a full rebuild.
		if (element==null || number==0)
		{
			if (elementsList.Count>0)
			{
				for (int i=(isPrefab?0:1); i<elementsList.Count; i++)
				{
					DestroyImmediate(elementsList[i]);
				}
				
				elementsList = new List<GameObject>();
				
				if (uiTable!=null) uiTable.Reposition();
			}
			firstElement = null;
			return;
		}
		
		if (firstElement != element)
		{
			firstElement = element;

			for (int i=(isPrefab?0:1); i<elementsList.Count; i++)
			{
				DestroyImmediate(elementsList[i]);
			}
			
			elementsList = new List<GameObject>();
			isPrefab = false;
			
			if (element.transform.parent!=transform)
			{
				isPrefab = true;
				
				GameObject elementOne = NGUITools.AddChild(this.gameObject, element); 
				elementOne.name = NAME_PREFIX+"00";
				
				elementsList.Add(elementOne);
			}
			else
			{
				element.name = NAME_PREFIX+"00";
				elementsList.Add(element);
			}
			
			if (uiTable!=null) uiTable.Reposition();
		}
		
		if (elementsList.Count<number)
		{
			for (int i = elementsList.Count; i<number; i++)
			{
				GameObject elementCopy = NGUITools.AddChild(this.gameObject, element); 
				// Example: with number 12, indices 1 to 11 are named element01 to element11.
				elementCopy.name = NAME_PREFIX+i.ToString("00");
				
				elementsList.Add(elementCopy);
			}
			
			if (uiTable!=null) uiTable.Reposition();
			
		}
		else if (elementsList.Count>number)
		{
			for (int i=number; i<elementsList.Count; i++)
			{
				DestroyImmediate(elementsList[i]);
			}
			
			elementsList.RemoveRange(number, elementsList.Count-number);
			
			if (uiTable!=null) uiTable.Reposition();
		}
	}
}
