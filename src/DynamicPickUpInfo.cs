/*
 * Serializable record of a loot type plus two float parameters for inspector editing.
 */
using System;
using UnityEngine;

[Serializable]
public class DynamicPickUpInfo
{
    public LootType m_LootType;
    public float Param1;
    public float Param2;
}
