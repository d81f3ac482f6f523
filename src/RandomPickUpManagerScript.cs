/*
 * Manages the pickup spawn points that are children of this object. Start numbers each child for
 * online matching, LoadConfig may reconfigure the points from data tables, and PreInit sorts the
 * enabled, active points into fixed, random and kill-streak lists. On the master player or in
 * single-player, Update ticks the fixed points and spawns a random item at a timed interval.
 * Spawned random points are chained into a linked queue, from theFirstOne to theLastOne, whose
 * head is destroyed once the count passes MAX. Other clients rebuild items and the queue from
 * network data sent by SendPickUpMessageToRemotePlayer.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomPickUpManagerScript : MonoBehaviour {

    /// <summary>
    /// Column order of the cap sheet; each value is used as a column index by LoadConfig.
    /// </summary>
    private enum EPickUpCapColumn
    {
        STAGE,
        LEVEL,
        DIFFICULTY,
        CAP,
        CD
    }

    /// <summary>
    /// Column order of the pickup data sheet; ITEM1 to ITEM10 are ten consecutive columns, read as
    /// ITEM1 plus an offset.
    /// </summary>
    private enum EPickUpDataColumn
    {
        STAGE,
        LEVEL,
        PICKUP_ID,
        DIFFICULTY,
        TYPE,
        CD,
        SIZE,
        ITEM1,
        ITEM2,
        ITEM3,
        ITEM4,
        ITEM5,
        ITEM6,
        ITEM7,
        ITEM8,
        ITEM9,
        ITEM10
    }

    public static RandomPickUpManagerScript instance;
    public int MAX = 5;
    public float timeOfCreateRandomPickUp = 5f;
    public float timeOfCreateFixedPickUp = 10f;
    public float InDistanceNoItem = 5f;
    public float DistanceToCreateItem = 50f;
    private float lastTimeOfCreate = 0.0f;

    private List<DynamicPickUpScript> fixedPointList;
    private List<DynamicPickUpScript> randomPointList;
    private List<DynamicPickUpScript> killStreakPointList;
    private DynamicPickUpScript theLastOne;
    private DynamicPickUpScript theFirstOne;

    /// <summary>
    /// Counts random pickups added to the queue by SetInQueue; it is compared with MAX to decide
    /// when the head is destroyed.
    /// </summary>
    private int _randomCount;   //the count of random pickup but not fixed pickup or killstreak pickup
    public int randomPickUpCount
    {
        get
        {
            return _randomCount;
        }

        set
        {
            _randomCount = value;
        }
    }

    void Awake()
    {
        instance = this;
    }

	void Start () {

        // generate ids for every one in this list based on their own position
        for (int i = 0; i < transform.childCount; i++)
        {
            DynamicPickUpScript po = transform.GetChild(i).gameObject.GetComponent<DynamicPickUpScript>();
            if (po != null)
            {
                po.IdInOnlineMode = (byte) i;
            }
        }

        // LoadConfig must run before PreInit, because it disables points and rewrites their types,
        // and PreInit keeps only enabled points and sorts them by type.
        LoadConfig();
        randomPickUpCount = 0;
        PreInit();
        // One extra second is added, so the first random item comes timeOfCreateRandomPickUp + 1
        // seconds after Start, 6 seconds with the default of 5.
        lastTimeOfCreate = Time.time + 1.0f;//give a second to load all things
	}

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        // Only the master player or a single-player game drives spawning; other clients get their
        // items through the Spawn methods below.
        if (Lobby.GetInstance().IsMasterPlayer || GameApp.GetInstance().GetGameMode().IsSingle())
        {
            foreach (DynamicPickUpScript f in fixedPointList)
            {
                f.UpdateByManager();
            }
            // A random item is also held back until a local player exists.
            if (Time.time > lastTimeOfCreate + timeOfCreateRandomPickUp && GameApp.GetInstance().GetGameWorld().GetLocalPlayer() != null)
            {
                CreateARandomItem();
            }
        }
    }

    void SpawnFirstWave()
    {
        // Creates an item at every fixed point, with the same master-or-single gate as Update.
        if (Lobby.GetInstance().IsMasterPlayer || GameApp.GetInstance().GetGameMode().IsSingle())
        {
            foreach (DynamicPickUpScript f in fixedPointList)
            {
                if (f != null)
                {
                    f.CreatePickUp();
                }
            }
        }
    }

    void PreInit()
    {
        fixedPointList = new List<DynamicPickUpScript>();
        randomPointList = new List<DynamicPickUpScript>();
        killStreakPointList = new List<DynamicPickUpScript>();
        foreach (DynamicPickUpScript po in gameObject.transform.GetComponentsInChildren<DynamicPickUpScript>())
        {
            // Points that are disabled or inactive are skipped, including those LoadConfig left
            // disabled because no data row named them.
            if (po.enabled && po.gameObject.activeSelf)
            {
                if (po.m_Type == DynamicPickUpScript.PickUpType.FIXED_POINT)
                {
                    fixedPointList.Add(po);
                    // Fixed points get the fixed interval and are reset without spawning, so they
                    // start empty.
                    po.SetTimeInterval(timeOfCreateFixedPickUp);
                    po.ResetWithNoSpawn();
                }
                else if (po.m_Type == DynamicPickUpScript.PickUpType.RANDOM)
                {
                    randomPointList.Add(po);
                }
                else if (po.m_Type == DynamicPickUpScript.PickUpType.KILL_STREAK)
                {
                    killStreakPointList.Add(po);
                }

                // Every kept point gets this manager, whatever its type.
                po.setManager(this);
            }
        }
    }

    /// <summary>
    /// Picks n distinct kill-streak indexes by redrawing until an unused one comes up, so n must be
    /// at most killStreakPointList.Count.
    /// </summary>
    public void CreateNRandomItems(int n)
    {
        List<int> usedRandomSpawn = new List<int>();
        for (; n > 0; --n)
        {
            int randomIndex = UnityEngine.Random.Range(0, killStreakPointList.Count);
            while (usedRandomSpawn.Contains(randomIndex))
            {
                randomIndex = UnityEngine.Random.Range(0, killStreakPointList.Count);
            }
            usedRandomSpawn.Add(randomIndex);
            CreateARandomItemByKillStreak(randomIndex);
        }
    }

    void CreateARandomItemByKillStreak(int index)
    {
        DynamicPickUpScript candidate;
        Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();

        if (player == null)
            return;

        candidate = killStreakPointList[index];
        // The value CreatePickUp returns, plus one, is added to the player's achievement pickup
        // list.
        player.GetUserState().Achievement.AddPickupIDList(candidate.CreatePickUp()+1); 
        

        // This also resets the random timer, so a kill-streak spawn delays the next regular random
        // item.
        lastTimeOfCreate = Time.time;
    }

    /// <summary>
    /// Collects the empty random points and tracks the nearest one more than 5 units from the
    /// player. That nearest point is used only when it lies within 10 units; otherwise a random
    /// empty point is chosen. With empty points at 3, 8 and 20 units, 8 is chosen; with 3 and 20,
    /// the nearest over 5 is 20, which is beyond 10, so one of the two is drawn at random. If no
    /// point over 5 units exists, minDistance stays 9999, which also falls to the random draw.
    /// </summary>
    public void CreateARandomItem()
    {
        float minDistance = 9999f;
        DynamicPickUpScript candidate = null;
        List<DynamicPickUpScript> candiList = new List<DynamicPickUpScript>() ;
        Player player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();

        if (player == null)
            return;

        foreach (DynamicPickUpScript itemPoint in randomPointList)
        {
            if (!itemPoint.isHasItem())
            {
                candiList.Add(itemPoint);
                Vector3 playerToItemPoint = (GameApp.GetInstance().GetGameWorld().GetLocalPlayer().GetTransform().position - itemPoint.transform.position);
                float mag = playerToItemPoint.magnitude;
                if (mag < minDistance && mag > 5f)
                {
                    minDistance = mag;
                    candidate = itemPoint;
                }
            }
        }

        if (candiList.Count > 0)
        {
            if (minDistance > 10f)
            {
                candidate = candiList[UnityEngine.Random.Range(0, candiList.Count)];
            }
            candidate.CreatePickUp();//when this call, the object will activeself
        }

        // The timer resets even when every random point was full, so the next try waits a whole
        // interval.
        lastTimeOfCreate = Time.time;
    }

    public void SetInQueue(DynamicPickUpScript theNew)
    {
        // An empty queue: the new point becomes both head and tail.
        if (theFirstOne == null)
        {
            theFirstOne = theNew;
            theLastOne = theNew;
            randomPickUpCount++;
        }
        else if (theLastOne != null)
        {
            // Append at the tail with links both ways. With MAX 5, the sixth append makes the
            // count 6 and the head's item is destroyed.
            theLastOne.SetNext(theNew);
            theNew.SetPrevious(theLastOne);
            theLastOne = theNew;
            randomPickUpCount++;

            //Let the first one disappear
            if (randomPickUpCount > MAX)
            {
                theFirstOne.DestoryItem();
            }
        }
        else
        {
            // A head with no tail: walk the next links from the head to find the real last node,
            // then append to it; the count is not raised in this branch.
            string print = string.Empty;
            DynamicPickUpScript node = theFirstOne;
            DynamicPickUpScript prevNode = theFirstOne;
            while (node != null)
            {
                prevNode = node;
                print += node.name;
                node = node.GetNext();
            }
            theLastOne = prevNode;
            theLastOne.SetNext(theNew);
            theNew.SetPrevious(theLastOne);
            theLastOne = theNew;
        }
    }

    public void SetLast(DynamicPickUpScript theNew)
    {
        theLastOne = theNew;
    }

    public DynamicPickUpScript GetLast()
    {
        return theLastOne;
    }

    public void SetFirst(DynamicPickUpScript theNew)
    {
        theFirstOne = theNew;
    }

    public DynamicPickUpScript GetFirst()
    {
        return theFirstOne;
    }

    // these 2 functions below are used to spawn pickups when receiving data 
    public void SpawnItemWithPointPickUpID(short id, byte pointID, byte pickupID, bool isTheFirstTime)
    {

        //Spawn items at random points
        foreach (DynamicPickUpScript f in randomPointList)
        {
            if (f.IdInOnlineMode == pointID)
            {
                f.CreatePickUp(pickupID, id);
                if (!isTheFirstTime) {
                    SetInQueue(f);
                }
            }
        }

        //Spawn items at fixed points
        foreach (DynamicPickUpScript f in fixedPointList)
        {
            if (f.IdInOnlineMode == pointID)
            {
                f.CreatePickUp(pickupID, id);
            }
        }

        //Spawn items at killstreak points
        foreach (DynamicPickUpScript f in killStreakPointList)
        {
            if (f.IdInOnlineMode == pointID)
            {
                // A kill-streak point drops any item it already holds, so the received item
                // replaces it.
                if (f.isHasItem())
                {
                    f.DestoryItem();
                }
                f.CreatePickUp(pickupID, id);
            }
        }
    }

    public void SendPickUpMessageToRemotePlayer(int channelID)
    {
        // Each point holding an item with a script is sent as its online id, its pickup info id
        // cast to byte and the item's sequence id.
        List<pickUpPointInfo> itemList = new List<pickUpPointInfo>();
        List<byte> randomQueue = new List<byte>();
        bool canSendRandomQueue = false;
        foreach (DynamicPickUpScript f in fixedPointList)
        {
            if (f.isHasItem())
            {
                if (f.GetItemScript() != null)
                    itemList.Add(new pickUpPointInfo(f.IdInOnlineMode, (byte)f.GetPickUpInfoId(), f.GetItemScript().sequenceID));
            }
        }

        foreach (DynamicPickUpScript f in randomPointList)
        {
            if (f.isHasItem())
            {
                if (f.GetItemScript() != null)
                    itemList.Add(new pickUpPointInfo(f.IdInOnlineMode, (byte)f.GetPickUpInfoId(), f.GetItemScript().sequenceID));
                // The queue is sent only if at least one random point holds an item; otherwise an
                // empty queue goes out.
                canSendRandomQueue = true;
            }
        }

        foreach (DynamicPickUpScript f in killStreakPointList)
        {
            if (f.isHasItem())
            {
                if (f.GetItemScript() != null)
                    itemList.Add(new pickUpPointInfo(f.IdInOnlineMode, (byte)f.GetPickUpInfoId(), f.GetItemScript().sequenceID));
            }
        }

        // Nothing is sent when no point holds an item.
        if (itemList.Count == 0)
            return;

        if (canSendRandomQueue)
        {
            // The queue is sent as point ids in order from head to tail, which is the order
            // SpawnItemFromOnlineForTheFirstTime appends them.
            DynamicPickUpScript next = theFirstOne;
            while (next != null)
            {
                randomQueue.Add(next.IdInOnlineMode);
                next = next.GetNext();
            }
        }
        
            SendPickUpInfoRequest request = new SendPickUpInfoRequest(itemList, randomQueue, channelID);
        GameApp.GetInstance().GetNetworkManager().SendRequest(request);
    }

    /// <summary>
    /// Searches the random, fixed and kill-streak lists in that order and returns the first match,
    /// or null when no point has the id.
    /// </summary>
    protected DynamicPickUpScript GetOnlinePoint(byte id)
    {
        foreach(DynamicPickUpScript f in randomPointList)
        {
            if (f.IdInOnlineMode == id)
                return f;
        }

        foreach (DynamicPickUpScript f in fixedPointList)
        {
            if (f.IdInOnlineMode == id)
                return f;
        }

        foreach (DynamicPickUpScript f in killStreakPointList)
        {
            if (f.IdInOnlineMode == id)
                return f;
        }

        return null;
    }

    public void SpawnItemFromOnlineForTheFirstTime(List<pickUpPointInfo> pickUpInfoList, List<byte> randomPickUpQueue)
    {
        foreach (pickUpPointInfo itemInfo in pickUpInfoList)
        {
            //when itemId == 0, it means this fixedpoint didnt hold any pickup
            if (itemInfo.itemId != 0)
            {
                // Passing true keeps random points out of the queue here, since the received queue
                // order is applied below.
                SpawnItemWithPointPickUpID(itemInfo.itemId, itemInfo.idInOnline, itemInfo.pickUpInfoId, true);
            }

        }

        byte queueSize = (byte)randomPickUpQueue.Count;
        if (queueSize > 0)
        {
            for (byte i = 0; i < queueSize; i++)
            {
                // Each received id is appended in order, so the first id becomes the head, the
                // first item to be destroyed when the count passes MAX.
                SetInQueue(GetOnlinePoint(randomPickUpQueue[i]));
            }
        }
    }

    /// <summary>
    /// Lists, in random, fixed and kill-streak order, the points that hold an item with an item
    /// script.
    /// </summary>
    public List<DynamicPickUpScript> GetAvailablePickupPoints()
    {
        List<DynamicPickUpScript> pickupPointList = new List<DynamicPickUpScript>();
        foreach(DynamicPickUpScript po in randomPointList)
        {
            if (po.isHasItem() && po.GetItemScript() != null)
                pickupPointList.Add(po);
        }

        foreach(DynamicPickUpScript po in fixedPointList)
        {
            if (po.isHasItem() && po.GetItemScript() != null)
                pickupPointList.Add(po);
        }

        foreach(DynamicPickUpScript po in killStreakPointList)
        {
            if (po.isHasItem() && po.GetItemScript() != null)
                pickupPointList.Add(po);
        }

        return pickupPointList;
    }

    public void LoadConfig()
    {
        // Versus modes keep the scene's own point setup.
        if (GameApp.GetInstance().GetGameMode().IsVSMode())
            return;

        UserState userSt = GameApp.GetInstance().GetUserState();

        byte difficult = (byte)userSt.GetSelectedDifficultMode();
        byte selectedStageIndex = userSt.GetSelectedStageIndexGeneral();
        byte selectedSubStageIndex = userSt.GetSelectedSubStageIndexGeneral();

        GameDataTable pickUpCapTable = GameDataManager.GetInstance().GetGameDataTable(DataFileName.PICK_UP, DataSheetName.PICK_UP_CAP);
        bool findTheCap = false;
        // The first row matching stage, sub-stage and difficulty sets MAX and the random interval;
        // CD is read as an int, so the interval is a whole number of seconds.
        for (int i = 0; i < pickUpCapTable.Count; i++)
        {
            if (   selectedStageIndex == pickUpCapTable.GetInt(i, (int) EPickUpCapColumn.STAGE) 
                && selectedSubStageIndex == pickUpCapTable.GetInt(i, (int)EPickUpCapColumn.LEVEL)  
                && difficult == pickUpCapTable.GetInt(i, (int)EPickUpCapColumn.DIFFICULTY))
            {
                MAX = pickUpCapTable.GetInt(i, (int)EPickUpCapColumn.CAP);
                timeOfCreateRandomPickUp = pickUpCapTable.GetInt(i, (int)EPickUpCapColumn.CD);
                findTheCap = true;
                break;
            }
        }

        // Without a cap row, the points stay as set up in the scene.
        if (!findTheCap)
            return;

        GameDataTable pickUpDataTable = GameDataManager.GetInstance().GetGameDataTable(DataFileName.PICK_UP, DataSheetName.PICK_UP_DATA);

        DynamicPickUpScript[] list = gameObject.transform.GetComponentsInChildren<DynamicPickUpScript>();
        // Every point is disabled first; only points named by a matching data row are enabled
        // again below.
        foreach (DynamicPickUpScript po in list)
        {
            po.enabled = false;
        }

        for (int i = 0; i < pickUpDataTable.Count; i++)
        {
            if (selectedStageIndex == pickUpDataTable.GetInt(i, (int) EPickUpDataColumn.STAGE) &&
                selectedSubStageIndex == pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.LEVEL) &&
                difficult == pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.DIFFICULTY))
            {
                int index = pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.PICKUP_ID);

                // The row's PICKUP_ID picks the child named Pickup_Point_ followed by that number;
                // rows naming no such child, or a child without the component, are skipped.
                Transform trans = transform.FindChild("Pickup_Point_" + index.ToString());
                if (trans != null)
                {
                    DynamicPickUpScript po = trans.gameObject.GetComponent<DynamicPickUpScript>();

                    if (po != null)
                    {
                        po.pickUpList = new List<DynamicPickUpInfo>();
                        po.timeOfCreateFixedInterval = pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.CD);

                        po.m_Type = (DynamicPickUpScript.PickUpType)pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.TYPE);

                        for (int j = 0; j < pickUpDataTable.GetInt(i, (int)EPickUpDataColumn.SIZE); j++)
                        {
                            // There are only ten item columns, so no more than ten are read even
                            // when SIZE is larger.
                            if (j >= 10)
                                break;

                            string loot = pickUpDataTable.GetString(i, (int) EPickUpDataColumn.ITEM1 + j);
                            DynamicPickUpInfo po_info = new DynamicPickUpInfo();

                            // The first letter sets the loot type, P for pickup and V for vehicle,
                            // and the rest is parsed as a float into Param1, so P12 gives a pickup
                            // with Param1 12; any other letter leaves m_LootType unset here.
                            if (loot.StartsWith("P"))
                            {
                                po_info.m_LootType = LootType.PICKUP;
                            }
                            else if (loot.StartsWith("V"))
                            {
                                po_info.m_LootType = LootType.VEHICLE;
                            }

                            float number = float.Parse(loot.Substring(1));

                            po_info.Param1 = number;

                            po.pickUpList.Add(po_info);
                        }

                        po.enabled = true;
                    }
                }
            }
        }
    }
}
