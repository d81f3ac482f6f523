// Stands in for UnityEngine.Object: names, Unity's null for destroyed objects, Instantiate and Destroy.
using System;

namespace UnityEngine
{
	public class Object
	{
		private static int mNextInstanceId;

		private string mName = "";
		private int mInstanceId;
		internal bool mDestroyed;

		public Object()
		{
			mInstanceId = ++mNextInstanceId;
		}

		/// <summary>
		/// The name still reads and writes after the object is destroyed in this stub, unlike
		/// Unity, which throws a MissingReferenceException when a destroyed object is used this
		/// way.
		/// </summary>
		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		public int GetInstanceID()
		{
			return mInstanceId;
		}

		public static Object Instantiate(Object original)
		{
			return StandInScene.Instantiate(original, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return StandInScene.Instantiate(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in StandInScene.Objects())
			{
				Component found = go.activeInHierarchy ? go.GetComponent(type) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static void Destroy(Object obj)
		{
			StandInScene.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			StandInScene.Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			StandInScene.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj)
		{
			StandInScene.Destroy(obj, 0f);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			StandInScene.DontDestroyOnLoad(target);
		}

		internal Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.mInstanceId = ++mNextInstanceId;
			return copy;
		}

		internal static bool IsAlive(Object o)
		{
			return (object)o != null && !o.mDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aAlive = IsAlive(a);
			bool bAlive = IsAlive(b);
			if (!aAlive || !bAlive)
			{
				return aAlive == bAlive;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return IsAlive(o);
		}

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object))
			{
				return false;
			}
			return this == (Object)other;
		}

		public override int GetHashCode()
		{
			return mInstanceId;
		}

		public override string ToString()
		{
			if (mDestroyed)
			{
				return "null";
			}
			return name + " (" + GetType().FullName + ")";
		}
	}
}
