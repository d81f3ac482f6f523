/*
 * Reuses instances of one prefab. Init fills the pool with inactive copies. CreateObject hands out
 * an inactive copy, or instantiates a new one when none is free, and stamps the hand-out time.
 * AutoDestruct, when polled, deactivates or destroys handed-out copies whose life has run out.
 * mObjects and mHandOutTimes are parallel lists that must keep the same order, so adds and removes
 * go through NewObject and Forget.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
	public bool Recycle = true;
	public bool doNotDestruct;
	/// <summary>
	/// When false, FreeIndex skips index 0, so the first object is never reused after it is first
	/// handed out.
	/// </summary>
	public bool CanUseFirstOne = true;

	private string mName;
	private GameObject mPrefab;
	private float mLife;
	private GameObject mRoot;
	private List<GameObject> mObjects = new List<GameObject>();
	private List<float> mHandOutTimes = new List<float>();

	public void Init(string name, GameObject prefab, int count, float life)
	{
		mName = name;
		mPrefab = prefab;
		mLife = life;
		if (prefab == null)
		{
			return;
		}
		for (int i = 0; i < count; i++)
		{
			NewObject().SetActive(false);
		}
	}

	public void SetRoot(GameObject root)
	{
		mRoot = root;
		foreach (GameObject obj in mObjects)
		{
			obj.transform.parent = root.transform;
		}
	}

	public GameObject CreateObject(Vector3 position, Vector3 direction, Quaternion rotation)
	{
		if (mPrefab == null)
		{
			return null;
		}
		int index = FreeIndex();
		if (index < 0)
		{
			NewObject();
			index = mObjects.Count - 1;
		}
		GameObject obj = mObjects[index];
		obj.transform.position = position;
		// A zero direction keeps the given rotation; any other direction applies rotation on top
		// of facing that direction.
		obj.transform.rotation = direction == Vector3.zero ? rotation : Quaternion.LookRotation(direction) * rotation;
		mHandOutTimes[index] = Time.time;
		obj.SetActive(true);
		return obj;
	}

	public void AutoDestruct()
	{
		if (doNotDestruct)
		{
			return;
		}
		// Walking backwards keeps the indices not yet visited valid when Forget removes one.
		for (int i = mObjects.Count - 1; i >= 0; i--)
		{
			GameObject obj = mObjects[i];
			if (obj == null)
			{
				Forget(i);
			}
			else if (obj.activeSelf && Time.time - mHandOutTimes[i] >= mLife)
			{
				if (Recycle)
				{
					obj.SetActive(false);
				}
				else
				{
					Object.Destroy(obj);
					Forget(i);
				}
			}
		}
	}

	private int FreeIndex()
	{
		for (int i = CanUseFirstOne ? 0 : 1; i < mObjects.Count; i++)
		{
			if (mObjects[i] != null && !mObjects[i].activeSelf)
			{
				return i;
			}
		}
		return -1;
	}

	private GameObject NewObject()
	{
		GameObject obj = Object.Instantiate(mPrefab) as GameObject;
		obj.name = mName;
		if (mRoot != null)
		{
			obj.transform.parent = mRoot.transform;
		}
		mObjects.Add(obj);
		mHandOutTimes.Add(0f);
		return obj;
	}

	private void Forget(int index)
	{
		mObjects.RemoveAt(index);
		mHandOutTimes.RemoveAt(index);
	}
}
