/*
 * Holds inspector data only: materials, each paired with property/name string pairs, plus a scene
 * index. Start is empty, so nothing here applies them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChangeSceneTexture : MonoBehaviour 
{
    [Serializable]
    public class IndexName
    {
        public string property;
        public string name;
    }
   
    [Serializable]
    public class Data
    {
        public Material material;
        public List<IndexName> indexNames;
    }

    public Data[] mData;  
    public int SceneIndex;
    
	// Use this for initialization
	void Start () 
	{
	    
	}
}
