/*
 * Serializable settings: a mesh, an improve type, map file names and a light direction.
 */
using System;
using UnityEngine;

[Serializable]
public class GraphicsParameter
{
    public UnityEngine.GameObject meshObj;

    public EImproveType improveType = EImproveType.Apply_Shadow_POM;
    public string normalMapFile;

    public string heightMapFile;
    public Vector4 lightDir = new Vector4(0.0f, 2.97f, 2.07f, 0);
}
