// Stands in for UnityEngine.Material: a shader and named properties held as values.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Stores properties by name; getters fall back to a default when a name is unset or holds
	/// another type.
	/// </summary>
	public class Material : Object
	{
		internal Renderer mOwner;
		private Dictionary<string, object> mProperties;

		internal Material() : this(Shader.Find("Diffuse"))
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
			mProperties = new Dictionary<string, object>();
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mProperties = new Dictionary<string, object>(source.mProperties);
		}

		public Shader shader { get; set; }

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public bool HasProperty(string propertyName)
		{
			// True only for properties set here, whereas Unity asks whether the shader declares
			// them.
			return mProperties.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color)
		{
			mProperties[propertyName] = (Vector4)color;
		}

		public Color GetColor(string propertyName)
		{
			return (Color)Get(propertyName, new Vector4(0f, 0f, 0f, 0f));
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			mProperties[propertyName] = vector;
		}

		public void SetFloat(string propertyName, float value)
		{
			mProperties[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return Get(propertyName, 0f);
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			mProperties[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			return Get<Texture>(propertyName, null);
		}

		public void SetMatrix(string propertyName, Matrix4x4 matrix)
		{
			mProperties[propertyName] = matrix;
		}

		public Matrix4x4 GetMatrix(string propertyName)
		{
			return Get(propertyName, Matrix4x4.identity);
		}

		private T Get<T>(string propertyName, T fallback)
		{
			object value;
			if (mProperties.TryGetValue(propertyName, out value) && value is T)
			{
				return (T)value;
			}
			return fallback;
		}
	}
}
