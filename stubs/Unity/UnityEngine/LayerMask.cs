// Stands in for UnityEngine.LayerMask: layer names, Unity's built-in ones and those the host registers through UnityStandIn.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		internal static Dictionary<string, int> mLayers = BuiltInLayers();

		internal static Dictionary<string, int> BuiltInLayers()
		{
			Dictionary<string, int> layers = new Dictionary<string, int>();
			layers["Default"] = 0;
			layers["TransparentFX"] = 1;
			layers["Ignore Raycast"] = 2;
			layers["Water"] = 4;
			layers["UI"] = 5;
			return layers;
		}

		public static int NameToLayer(string layerName)
		{
			int layer;
			return mLayers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}
}
