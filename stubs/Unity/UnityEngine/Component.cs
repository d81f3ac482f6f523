// Stands in for UnityEngine.Component: a part of a GameObject, with the lookups and Unity 4 shortcuts.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Forwards name, tag and component lookups to the owning GameObject; with no GameObject set,
	/// these throw NullReferenceException.
	/// </summary>
	public class Component : Object
	{
		internal GameObject mGameObject;
		internal bool mAwakeCalled;
		internal bool mEnableSent;
		internal bool mStartCalled;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		public string tag
		{
			get { return mGameObject.tag; }
			set { mGameObject.tag = value; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Light light
		{
			get { return GetComponent<Light>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return GetComponent<ParticleEmitter>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return mGameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return mGameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return mGameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return mGameObject.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return mGameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}
}
