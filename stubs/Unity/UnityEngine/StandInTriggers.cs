// Stand-in only: sends OnTriggerEnter/Stay/Exit each frame for overlapping collider boxes where one is a trigger.
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class StandInTriggers
	{
		private static Dictionary<long, KeyValuePair<Collider, Collider>> mTouching = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		internal static void Clear()
		{
			mTouching.Clear();
		}

		internal static void Step()
		{
			List<Collider> colliders = Physics.ActiveColliders(-1);
			HashSet<Collider> active = new HashSet<Collider>(colliders);
			Bounds[] boxes = new Bounds[colliders.Count];
			for (int i = 0; i < colliders.Count; i++)
			{
				boxes[i] = colliders[i].bounds;
			}
			Dictionary<long, KeyValuePair<Collider, Collider>> touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					// Unity tests the real collider shapes and needs a Rigidbody on one side,
					// while this stub tests overlap of world bounding boxes only and needs no
					// Rigidbody.
					if ((a.isTrigger || b.isTrigger) && (object)a.mGameObject != b.mGameObject && boxes[i].Intersects(boxes[j]))
					{
						touching[Key(a, b)] = new KeyValuePair<Collider, Collider>(a, b);
					}
				}
			}
			Dictionary<long, KeyValuePair<Collider, Collider>> before = mTouching;
			mTouching = touching;
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in touching)
			{
				Send(pair.Value, before.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (KeyValuePair<long, KeyValuePair<Collider, Collider>> pair in before)
			{
				if (!touching.ContainsKey(pair.Key) && active.Contains(pair.Value.Key) && active.Contains(pair.Value.Value))
				{
					Send(pair.Value, "OnTriggerExit");
				}
			}
		}

		private static long Key(Collider a, Collider b)
		{
			int first = a.GetInstanceID();
			int second = b.GetInstanceID();
			return first < second ? ((long)first << 32) | (uint)second : ((long)second << 32) | (uint)first;
		}

		private static void Send(KeyValuePair<Collider, Collider> pair, string message)
		{
			if (pair.Key && pair.Value)
			{
				StandInMessages.SendToObject(pair.Key.mGameObject, message, pair.Value);
			}
			if (pair.Key && pair.Value)
			{
				StandInMessages.SendToObject(pair.Value.mGameObject, message, pair.Key);
			}
		}
	}
}
