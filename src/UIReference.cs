/*
 * Component that gives indexed access to object and config lists; Get returns null for
 * out-of-range indices and for missing objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIReference: MonoBehaviour
{
	public List<string> ConfigList = new List<string>();
	public List<GameObject> ObjectList = new List<GameObject>();
	private int count = -1;

	/// <summary>
	/// The count is cached on first use, so objects added to ObjectList afterwards stay out of
	/// range for Get.
	/// </summary>
	private int getCount
	{
		get
		{
			if(count < 0)
			{
				count = ObjectList.Count;
			}
			return count;
		}
	}

	public T Get<T>(int index) where T: Component
	{
		GameObject go = Get(index);
		if(go == null)
			return null;
		return go.GetComponent<T>();
	}

	public GameObject Get(int index)
	{
		if(index < 0 || index >= getCount)
		{
			return null;
		}
		return ObjectList[index];
	}

	public string GetConfig(int index)
	{
		return ConfigList[index];
	}
}
