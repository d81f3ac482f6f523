/*
 * Holds one radar entry: tag, key, tracked transform and an arrow flag.
 */
using UnityEngine;

public class RadarPoint
{
    public string Tag { get; set; }

    public string Key { get; set; }

    public Transform Transform { get; set; }

    public bool NeedArrow;
}
