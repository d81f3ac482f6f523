// Stand-in only: the objects in the scene, their activation messages, end-of-frame destroys and level loads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class StandInScene
	{
		private static List<GameObject> mObjects = new List<GameObject>();
		private static List<KeyValuePair<Object, float>> mPendingDestroys = new List<KeyValuePair<Object, float>>();
		private static int mSuspend;
		internal static string mPendingLevel;

		internal static void Clear()
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				if (go.mTransform.mParent == null)
				{
					DestroyNow(go);
				}
			}
			mObjects.Clear();
			mPendingDestroys.Clear();
			mSuspend = 0;
			mPendingLevel = null;
		}

		internal static List<GameObject> Objects()
		{
			return mObjects;
		}

		internal static List<GameObject> Roots()
		{
			return mObjects.FindAll(go => go.mTransform.mParent == null);
		}

		internal static void AddToScene(GameObject go)
		{
			go.mInScene = true;
			mObjects.Add(go);
		}

		internal static void SetInScene(GameObject go, bool inScene)
		{
			foreach (GameObject part in Subtree(go))
			{
				if (part.mInScene != inScene)
				{
					part.mInScene = inScene;
					if (inScene)
					{
						mObjects.Add(part);
					}
					else
					{
						mObjects.Remove(part);
					}
				}
			}
		}

		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> found = new List<GameObject>();
			AddSubtree(go, found);
			return found;
		}

		private static void AddSubtree(GameObject go, List<GameObject> found)
		{
			found.Add(go);
			foreach (Transform child in go.mTransform.mChildren)
			{
				AddSubtree(child.mGameObject, found);
			}
		}

		internal static Component Attach(GameObject go, Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.mGameObject = go;
			go.mComponents.Add(component);
			return component;
		}

		internal static void Suspend()
		{
			mSuspend++;
		}

		internal static void Resume(GameObject root)
		{
			mSuspend--;
			if (mSuspend == 0)
			{
				if (root != null)
				{
					RefreshTree(root);
				}
				else
				{
					foreach (GameObject go in Roots())
					{
						RefreshTree(go);
					}
				}
			}
		}

		internal static void RefreshComponent(Component component)
		{
			MonoBehaviour script = component as MonoBehaviour;
			if (mSuspend > 0 || script == null || script.mDestroyed)
			{
				return;
			}
			GameObject go = script.mGameObject;
			if (!script.mAwakeCalled && go.mInScene && go.activeInHierarchy)
			{
				script.mAwakeCalled = true;
				StandInMessages.Call(script, "Awake");
				if (script.mDestroyed)
				{
					return;
				}
			}
			bool live = go.mInScene && go.activeInHierarchy;
			bool on = live && script.mEnabled && script.mAwakeCalled;
			if (on && !script.mEnableSent)
			{
				script.mEnableSent = true;
				StandInMessages.Call(script, "OnEnable");
			}
			else if (!on && script.mEnableSent)
			{
				script.mEnableSent = false;
				StandInMessages.Call(script, "OnDisable");
			}
			if (!live)
			{
				StandInScheduler.StopCoroutines(script, null);
			}
		}

		internal static void RefreshTree(GameObject root)
		{
			foreach (GameObject go in Subtree(root))
			{
				foreach (Component component in go.mComponents.ToArray())
				{
					RefreshComponent(component);
				}
			}
		}

		internal static void Reparented(GameObject go, bool wasActive)
		{
			Transform parent = go.mTransform.mParent;
			bool inSceneChanged = parent != null && parent.mGameObject.mInScene != go.mInScene;
			if (inSceneChanged)
			{
				SetInScene(go, parent.mGameObject.mInScene);
			}
			if (inSceneChanged || wasActive != go.activeInHierarchy)
			{
				RefreshTree(go);
			}
		}

		internal static GameObject Find(string name)
		{
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in mObjects)
				{
					if (go.name == name && go.activeInHierarchy)
					{
						return go;
					}
				}
				return null;
			}
			bool fromRoot = name.StartsWith("/");
			string path = fromRoot ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? null : path.Substring(slash + 1);
			foreach (GameObject go in mObjects)
			{
				if (go.name != first || (fromRoot && go.mTransform.mParent != null))
				{
					continue;
				}
				Transform found = rest == null ? go.mTransform : go.mTransform.Find(rest);
				if (found != null && found.mGameObject.activeInHierarchy)
				{
					return found.mGameObject;
				}
			}
			return null;
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!Object.IsAlive(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			if (source == null && original is Component)
			{
				source = ((Component)original).mGameObject;
			}
			if (source == null)
			{
				Object asset = original.CloneAsset();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Suspend();
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = StandInCloner.CloneTree(source, copies);
			copy.name = source.name + "(Clone)";
			Transform from = source.mTransform;
			copy.mTransform.mLocalPosition = position ?? from.position;
			copy.mTransform.mLocalRotation = rotation ?? from.rotation;
			Resume(copy);
			return copies[original];
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (Object.IsAlive(obj))
			{
				mPendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.IsAlive(obj))
			{
				return;
			}
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				DestroyGameObject(go);
			}
			else if (component != null)
			{
				// Unity logs an error when asked to destroy a Transform, while this stub ignores
				// the request without any message.
				if (!(component is Transform))
				{
					DestroyComponents(new List<Component> { component });
					component.mGameObject.mComponents.Remove(component);
				}
			}
			else
			{
				obj.mDestroyed = true;
			}
		}

		private static void DestroyGameObject(GameObject go)
		{
			List<GameObject> tree = Subtree(go);
			List<Component> components = new List<Component>();
			foreach (GameObject part in tree)
			{
				components.AddRange(part.mComponents);
			}
			DestroyComponents(components);
			Transform parent = go.mTransform.mParent;
			if (parent != null)
			{
				parent.mChildren.Remove(go.mTransform);
				go.mTransform.mParent = null;
			}
			foreach (GameObject part in tree)
			{
				part.mDestroyed = true;
				if (part.mInScene)
				{
					mObjects.Remove(part);
				}
			}
		}

		private static void DestroyComponents(List<Component> components)
		{
			foreach (Component component in components)
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.mEnableSent)
				{
					script.mEnableSent = false;
					StandInMessages.Call(script, "OnDisable");
				}
			}
			foreach (Component component in components)
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.mAwakeCalled && !script.mDestroyed)
				{
					script.mAwakeCalled = false;
					StandInMessages.Call(script, "OnDestroy");
				}
			}
			foreach (Component component in components)
			{
				component.mDestroyed = true;
				if (component is MonoBehaviour)
				{
					StandInScheduler.Forget((MonoBehaviour)component);
				}
			}
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).mGameObject;
			}
			if (go != null)
			{
				go.mDontDestroyOnLoad = true;
			}
		}

		private static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in mObjects)
			{
				foreach (Component component in go.mComponents)
				{
					MonoBehaviour script = component as MonoBehaviour;
					if (script != null && script.mEnableSent)
					{
						scripts.Add(script);
					}
				}
			}
			return scripts;
		}

		internal static void RunStarts()
		{
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour script in Scripts())
				{
					if (!script.mStartCalled && script.mEnableSent && !script.mDestroyed)
					{
						script.mStartCalled = true;
						started = true;
						StandInMessages.Call(script, "Start");
					}
				}
			}
		}

		internal static void RunMessage(string name)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.mStartCalled && script.mEnableSent && !script.mDestroyed)
				{
					StandInMessages.Call(script, name);
				}
			}
		}

		internal static void RunWillRender()
		{
			foreach (GameObject go in mObjects.ToArray())
			{
				Renderer renderer = go.GetComponent<Renderer>();
				if (renderer == null || !renderer.enabled || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in go.mComponents.ToArray())
				{
					MonoBehaviour script = component as MonoBehaviour;
					if (script != null && script.mEnableSent && !script.mDestroyed)
					{
						StandInMessages.Call(script, "OnWillRenderObject");
					}
				}
			}
		}

		internal static void EndOfFrame()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (KeyValuePair<Object, float> pending in mPendingDestroys.ToArray())
				{
					if (pending.Value <= Time.time)
					{
						mPendingDestroys.Remove(pending);
						DestroyNow(pending.Key);
						any = true;
					}
				}
			}
			mPendingDestroys.RemoveAll(pending => !Object.IsAlive(pending.Key));
			if (mPendingLevel != null)
			{
				LoadLevel();
			}
		}

		private static void LoadLevel()
		{
			string level = mPendingLevel;
			mPendingLevel = null;
			foreach (GameObject go in Roots())
			{
				if (!go.mDontDestroyOnLoad)
				{
					DestroyNow(go);
				}
			}
			Application.mLoadedLevelName = level;
			Action build = UnityStandIn.SceneBuilder(level);
			if (build == null)
			{
				return;
			}
			Suspend();
			try
			{
				build();
			}
			finally
			{
				Resume(null);
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.mEnableSent && !script.mDestroyed)
				{
					StandInMessages.Call(script, "OnLevelWasLoaded", UnityStandIn.SceneIndex(level), true);
				}
			}
		}
	}
}
