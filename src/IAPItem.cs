/*
 * Plain data holder: an IAPType, ID, IAPName, description and texture Rect.
 */
using UnityEngine;

public class IAPItem {

    public IAPType iType;
    public string ID
    {
        get;
        set;
    }
    public IAPName Name
    {
        get;
        set;
    }
    public string Desc
    {
        get;
        set;
    }
    public Rect textureRect
    {
        get;
        set;
    }
}
