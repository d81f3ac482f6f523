using System.Collections.Generic;
using UnityEngine;

// A pick-up point: it holds at most one item, made from one of its loots ("PickUp/P<n>" or "PickUp/V<n>"); a fixed point makes one on its cool-down once it is empty, a random one joins the manager's queue of random items.
public class DynamicPickUpScript : MonoBehaviour
{
	public enum PickUpType
	{
		FIXED_POINT,
		RANDOM,
		KILL_STREAK
	}

	public const string PREFAB_FOLDER = "PickUp/";

	private static short mLastSequenceID;

	public byte IdInOnlineMode { get; set; }
	public PickUpType m_Type;
	public List<DynamicPickUpInfo> pickUpList = new List<DynamicPickUpInfo>();
	public float timeOfCreateFixedInterval;

	private RandomPickUpManagerScript mManager;
	private PickUpItemScript mItem;
	private int mPickUpInfoId;
	private float mLastTime;
	private DynamicPickUpScript mNext;
	private DynamicPickUpScript mPrevious;

	// The manager's interval serves the points that have no cool-down of their own.
	public void SetTimeInterval(float interval)
	{
		if (timeOfCreateFixedInterval <= 0f)
		{
			timeOfCreateFixedInterval = interval;
		}
	}

	public void ResetWithNoSpawn()
	{
		mLastTime = Time.time;
	}

	public void setManager(RandomPickUpManagerScript manager)
	{
		mManager = manager;
	}

	public void UpdateByManager()
	{
		if (!isHasItem() && Time.time - mLastTime >= timeOfCreateFixedInterval)
		{
			CreatePickUp();
		}
	}

	// Makes an item of a loot picked at random, under a new sequence id; returns the loot's index.
	public int CreatePickUp()
	{
		int index = Random.Range(0, pickUpList.Count);
		CreatePickUp((byte)index, ++mLastSequenceID);
		if (m_Type == PickUpType.RANDOM)
		{
			mManager.SetInQueue(this);
		}
		return index;
	}

	public void CreatePickUp(byte pickupID, short id)
	{
		DynamicPickUpInfo info = pickUpList[pickupID];
		string loot = (info.m_LootType == LootType.VEHICLE ? "V" : "P") + info.Param1;
		GameObject item = Instantiate(Resources.Load(PREFAB_FOLDER + loot), transform.position, transform.rotation) as GameObject;
		item.transform.parent = transform;
		mItem = item.GetComponent<PickUpItemScript>();
		mItem.sequenceID = id;
		mItem.mInfo = info;
		mItem.mPoint = this;
		mPickUpInfoId = pickupID;
	}

	public bool isHasItem()
	{
		return mItem != null;
	}

	// Removes the item, taken or not, and leaves the random queue; the cool-down starts again.
	public void DestoryItem()
	{
		if (mItem != null)
		{
			Destroy(mItem.gameObject);
			mItem = null;
		}
		mLastTime = Time.time;
		if (mPrevious != null || mManager.GetFirst() == this)
		{
			if (mPrevious != null)
			{
				mPrevious.SetNext(mNext);
			}
			else
			{
				mManager.SetFirst(mNext);
			}
			if (mNext != null)
			{
				mNext.SetPrevious(mPrevious);
			}
			else
			{
				mManager.SetLast(mPrevious);
			}
			mManager.randomPickUpCount--;
			mNext = mPrevious = null;
		}
	}

	public void SetNext(DynamicPickUpScript next)
	{
		mNext = next;
	}

	public void SetPrevious(DynamicPickUpScript previous)
	{
		mPrevious = previous;
	}

	public DynamicPickUpScript GetNext()
	{
		return mNext;
	}

	public PickUpItemScript GetItemScript()
	{
		return mItem;
	}

	public int GetPickUpInfoId()
	{
		return mPickUpInfoId;
	}
}
