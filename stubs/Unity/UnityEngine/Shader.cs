// Stands in for UnityEngine.Shader: a named shader. No shaders ship with the stand-in, so Find answers every name the game asks for with one Shader per name.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		private static Dictionary<string, Shader> mShaders = new Dictionary<string, Shader>();

		private Shader()
		{
		}

		public static Shader Find(string name)
		{
			Shader shader;
			if (!mShaders.TryGetValue(name, out shader))
			{
				shader = new Shader();
				shader.name = name;
				mShaders[name] = shader;
			}
			return shader;
		}
	}
}
