// Stand-in only: copies a GameObject hierarchy for Instantiate, pointing references inside it at the copies, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class StandInCloner
	{
		private const BindingFlags kFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies)
		{
			List<Component> originals = new List<Component>();
			GameObject copy = CopyObjects(source, copies, originals);
			foreach (Component original in originals)
			{
				Component component = (Component)copies[original];
				Behaviour behaviour = original as Behaviour;
				if (behaviour != null)
				{
					((Behaviour)component).mEnabled = behaviour.mEnabled;
				}
				CopyFields(original, component, original.GetType(), copies);
			}
			return copy;
		}

		private static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> copies, List<Component> originals)
		{
			GameObject copy = new GameObject(source.name);
			copy.mActiveSelf = source.mActiveSelf;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copies[source] = copy;
			Transform from = source.mTransform;
			Transform to = copy.mTransform;
			copies[from] = to;
			to.mLocalPosition = from.mLocalPosition;
			to.mLocalRotation = from.mLocalRotation;
			to.mLocalScale = from.mLocalScale;
			foreach (Component component in source.mComponents)
			{
				if (component is Transform || component.mDestroyed)
				{
					continue;
				}
				copies[component] = StandInScene.Attach(copy, component.GetType());
				originals.Add(component);
			}
			foreach (Transform child in from.mChildren)
			{
				GameObject childCopy = CopyObjects(child.mGameObject, copies, originals);
				childCopy.mTransform.mParent = to;
				to.mChildren.Add(childCopy.mTransform);
			}
			return copy;
		}

		private static bool IsEngineBookkeeping(Type type)
		{
			return type == typeof(object) || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour);
		}

		private static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> copies)
		{
			for (Type t = type; t != null && !IsEngineBookkeeping(t); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(kFlags))
				{
					// Unity's Instantiate copies only serialized fields, meaning public ones or
					// ones marked SerializeField, and leaves the rest as the new component's
					// constructor set them. This stub copies every instance field that is neither
					// NonSerialized nor readonly, private ones included.
					if (field.IsDefined(typeof(NonSerializedAttribute), false) || field.IsInitOnly)
					{
						continue;
					}
					object value;
					if (TryCopy(field.GetValue(source), copies, out value))
					{
						field.SetValue(target, value);
					}
				}
			}
		}

		private static bool TryCopy(object value, Dictionary<Object, Object> copies, out object copy)
		{
			copy = value;
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return true;
			}
			Object obj = value as Object;
			if (obj != null)
			{
				Object mapped;
				if (copies.TryGetValue(obj, out mapped))
				{
					copy = mapped;
				}
				return true;
			}
			Type type = value.GetType();
			Array array = value as Array;
			if (array != null)
			{
				Array newArray = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object element;
					TryCopy(array.GetValue(i), copies, out element);
					newArray.SetValue(element, i);
				}
				copy = newArray;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList newList = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object element;
					TryCopy(item, copies, out element);
					newList.Add(element);
				}
				copy = newList;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && (type.Namespace == null || !type.Namespace.StartsWith("System")))
			{
				object newValue = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value, newValue, type, copies);
				copy = newValue;
				return true;
			}
			return false;
		}
	}
}
