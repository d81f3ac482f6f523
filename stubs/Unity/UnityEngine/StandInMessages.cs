// Stand-in only: calls Unity's messages (Awake, Update, OnTriggerEnter, SendMessage…) on scripts by reflection, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class StandInMessages
	{
		private const BindingFlags kFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private static Dictionary<string, MethodInfo> mCache = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + withArgument;
			MethodInfo found;
			if (mCache.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(kFlags))
				{
					int count = method.GetParameters().Length;
					if (method.Name == name && (count == 0 || (withArgument && count == 1)))
					{
						if (found == null || count == 1)
						{
							found = method;
						}
					}
				}
			}
			mCache[key] = found;
			return found;
		}

		internal static bool Call(Component target, string name)
		{
			return Call(target, name, null, false);
		}

		internal static bool Call(Component target, string name, object argument, bool withArgument)
		{
			MethodInfo method = FindMethod(target.GetType(), name, withArgument);
			if (method == null)
			{
				return false;
			}
			object[] arguments = null;
			if (method.GetParameters().Length == 1)
			{
				arguments = new object[] { argument };
			}
			Invoke(method, target, arguments);
			return true;
		}

		internal static object Invoke(MethodInfo method, object target, object[] arguments)
		{
			try
			{
				return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
			catch (Exception e)
			{
				UnityStandIn.ReportException(e);
				return null;
			}
		}

		internal static bool SendToObject(GameObject go, string name, object argument)
		{
			if (!go.activeInHierarchy)
			{
				return false;
			}
			bool received = false;
			foreach (Component component in go.mComponents.ToArray())
			{
				if (component is MonoBehaviour && !component.mDestroyed)
				{
					received |= Call(component, name, argument, true);
				}
			}
			return received;
		}
	}
}
