/*
 * Keeps reusable instances of prefabs keyed by resource path, plus static helpers that just load
 * and instantiate a new copy without pooling. Allocate hands out a free pooled copy or
 * instantiates a new one and marks it in use. Deallocate hides a copy under an off-screen "Pool"
 * folder and marks it free. One dictionary of in-use flags is shared by every path, and Update
 * frees any in-use object that other code has deactivated. The constructor must run before
 * sGetInstance, and each later construction replaces the stored instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Pool
{
    private static Pool sInstance;
    private Dictionary<string, List<GameObject>> mPool;
	/// <summary>
	/// Maps every object this pool created to whether it is currently handed out. SetInUse adds a
	/// new entry or overwrites an existing one.
	/// </summary>
	private Dictionary<GameObject,bool> mPoolStats;
    private GameObject mFolder;
    /// <summary>
    /// Records the loaded asset's scale the first time a path is instantiated. This scale is
    /// reapplied on every reuse or clone, so a scale changed while an object was in use does not
    /// carry over.
    /// </summary>
    private Dictionary<string, Vector3> mPoolLocalScale = new Dictionary<string,Vector3>();
    private List<GameObject> mTempList = new List<GameObject>();
    
	public Pool()
	{
		sInstance = this;
        mPool = new Dictionary<string, List<GameObject>>();
		mPoolStats = new Dictionary<GameObject,bool>();
        mFolder = new GameObject("Pool");
        // Places the folder far below the scene, so parked objects sit out of view.
        mFolder.transform.position = new Vector3(0, -99999, 0);
	}
	
	public static Pool sGetInstance()
	{
		return sInstance;
	}
	
    private void SetInUse(GameObject go, bool isUsing)
    {
        if (mPoolStats.ContainsKey(go))
        {
            mPoolStats[go] = isUsing;
        }
        else
        {
            mPoolStats.Add(go, isUsing);
        }
    }
	
	/// <summary>
	/// Loads and instantiates a fresh copy on every call. Nothing in the pool tracks or reuses it.
	/// </summary>
	public static GameObject sAllocate(string prefab)
	{   
		var item = Resources.Load(prefab) as GameObject;
		return UnityEngine.Object.Instantiate(item) as GameObject;
	}
	
	public static GameObject sAllocate(string prefab, Vector3 position)
	{
		var item_go = sAllocate(prefab);
		if(item_go != null)
		{
			item_go.transform.position = position;
		}
		return item_go;
	}

    public static GameObject sAllocate(string prefab, Vector3 position, Vector3 forward)
    {
        var item_go = sAllocate(prefab, position);
        item_go.transform.rotation = Quaternion.LookRotation(forward);
        return item_go;
    }

	public static GameObject sAllocate(string prefab, Vector3 position, float life)
	{
		var item_go = sAllocate(prefab);
		if(item_go != null)
		{
			item_go.transform.position = position;
			// The life value goes to the AutoDestroyScript obtained through
			// GameWorld.GetComponent. ParaHitCheckScript passes its VfxDuration here for impact
			// effects.
			GameWorld.GetComponent<AutoDestroyScript>(item_go).life = life;			
		}
		return item_go;
	}
	
    public GameObject Allocate(string prefab, Vector3 position, Vector3 rotation)
    {
        GameObject item_go = Allocate(prefab);
        item_go.transform.position = position;
        item_go.transform.rotation = Quaternion.LookRotation(rotation);
        return item_go;
    }

    public GameObject Allocate(string prefab, Vector3 position)
    {
        GameObject item_go = Allocate(prefab);
        item_go.transform.position = position;
        return item_go;
    }

    public GameObject Allocate(string prefab)
    {
        List<GameObject> item_list;
        // The first object in the list whose flag says not in use is rescaled, activated, marked
        // in use and returned. If every copy is in use, execution falls through to create one
        // more.
        if (mPool.ContainsKey(prefab))
        {
            item_list = mPool[prefab];
			foreach(GameObject item_go in item_list)
				if(! mPoolStats[item_go])
            {
                item_go.transform.localScale = mPoolLocalScale[prefab];
                item_go.SetActive(true);
                SetInUse(item_go, true);
                return item_go;
            }
        }
        else
        {
            item_list = new List<GameObject>();
            mPool.Add(prefab, item_list);
        }
		
        // Instantiate the object as we run out of cached instance
        GameObject result_go;
        if (item_list.Count > 0)
        {
            // When copies already exist, the new one is cloned from the list's first object
            // instead of being reloaded. The recorded scale is reapplied because the clone copies
            // that object's current scale.
            result_go = UnityEngine.Object.Instantiate(item_list[0]) as GameObject;
            result_go.transform.localScale = mPoolLocalScale[prefab];
        }
        else
        {
            // Load from the disk
            GameObject item = Resources.Load(prefab) as GameObject;
            if (item == null)
            {
                Debug.LogError("Could not find " + prefab);
            }
            // The asset's own scale is stored before any instance exists, so later reuse and
            // clones can be reset to it.
            mPoolLocalScale[prefab] = item.transform.localScale;
            // Instantiate instance for the first time:
            result_go = UnityEngine.Object.Instantiate(item) as GameObject;
        }
        result_go.SetActive(true);
        // Parent the unused to the folder
        result_go.transform.parent = mFolder.transform;
        // New objects join the path's list at once, which keeps every list entry present in
        // mPoolStats for the lookup in the reuse loop.
        item_list.Add(result_go);
        SetInUse(result_go, true);
        return result_go;
    }
	
    /// <summary>
    /// Preallocate all object in the list
    /// </summary>
    public void PreAllocate(string prefab, int count = 1)
    {
        // All copies are allocated first and freed only afterwards, which forces count new
        // instances. Freeing each copy right after allocating it would let the next Allocate reuse
        // it, leaving only one.
        List<GameObject> result_list = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject go = Allocate(prefab);
            result_list.Add(go);
        }
		
		foreach(GameObject go in result_list)
        {
            ParticleSystem[] ps_go = go.GetComponentsInChildren<ParticleSystem>(true);
            for (int m = 0; m < ps_go.Length; m++)
            {
                if (ps_go[m] != null)
                {
                    // Clearing the particle systems removes any particles emitted while the copy
                    // was briefly active.
                    ps_go[m].Clear();
                }
            }
            go.SetActive(false);
            SetInUse(go, false);
        }
    }

    /// <summary>
    /// Preallocate all object in the list
    /// </summary>
    public void VFXPreAllocate(string prefab, int count = 1)
    {
        // Pre-instantiate
        List<GameObject> result_list = new List<GameObject>();
        // Unlike PreAllocate, these copies stay active. Their renderers are disabled and their
        // animations stopped instead, and each sits at the folder's origin.
        for (int i = 0; i < count; i++)
        {
            GameObject go = Allocate(prefab);
            go.transform.localPosition = Vector3.zero;
            result_list.Add(go);
        }
		
		foreach(GameObject go in result_list)
        {
            ParticleSystem[] ps_go = go.GetComponentsInChildren<ParticleSystem>(true);
            for (int m = 0; m < ps_go.Length; m++)
            {
                if (ps_go[m] != null)
                {
                    ps_go[m].Clear();
                }
            }
            Renderer[] children_renderer = go.GetComponentsInChildren<Renderer>();
            foreach (Renderer item_r in children_renderer)
            {
                item_r.enabled = false;
            }
            Animation[] children_anim = go.GetComponentsInChildren<Animation>();
            foreach (Animation item_a in children_anim)
            {
                item_a.Stop();
            }
            SetInUse(go, false);
        }
    }

    /// <summary>
    /// The object stays in its path's list, so the next Allocate for that path can return it. A
    /// null argument does nothing.
    /// </summary>
    public void Deallocate(GameObject go)
    {
        if (go != null)
        {
            // Parent the unused to the folder
            go.transform.parent = mFolder.transform;
            go.SetActive(false);
            SetInUse(go, false);
        }
    }

    /// <summary>
    /// Destroys every copy for the path and drops its list. Their flags in mPoolStats remain, but
    /// destroyed objects compare equal to null, so Update skips them.
    /// </summary>
    public void Deallocate(string name)
    {
        if (mPool.ContainsKey(name))
        {
            foreach (GameObject item_go in mPool[name])
            {
                UnityEngine.Object.Destroy(item_go);
            }
            mPool.Remove(name);
        }
    }

    /// <summary>
    /// The object stays active and is only moved back to the folder origin and flagged free.
    /// Because its flag is then false, Update never touches it.
    /// </summary>
    public void VFXDeallocate(GameObject go)
    {
        if (go != null)
        {
            // Parent the unused to the folder
            go.transform.parent = mFolder.transform;
            go.transform.localPosition = Vector3.zero;
            SetInUse(go, false);
        }
    }

    /// <summary>
    /// Returns to the pool any in-use object that something else has deactivated. Candidates are
    /// collected first and freed afterwards, because Deallocate writes to mPoolStats and a
    /// dictionary cannot be modified while it is being enumerated.
    /// </summary>
    public void Update()
    {
        mTempList.Clear();
        foreach (KeyValuePair<GameObject, bool> pair in mPoolStats)
        {
            if (pair.Value && pair.Key != null && !pair.Key.activeSelf)
            {
                mTempList.Add(pair.Key);
            }
        }

        foreach (GameObject item_go in mTempList)
        {
            // Dealocate it if not null and not active
            Deallocate(item_go);
        }
    }
}
