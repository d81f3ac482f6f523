using UnityEngine;

// A pick-up item on its point: the local player who walks into it gets what the item gives (cash, HP, energy for the guns) or, for a vehicle loot, the vehicle of the loot's number.
public class PickUpItemScript : MonoBehaviour
{
	public int Cash;
	public int Hp;
	public float Ammo;
	public short sequenceID;
	public DynamicPickUpInfo mInfo;
	public DynamicPickUpScript mPoint;

	void OnTriggerEnter(Collider other)
	{
		LocalPlayer player = GameApp.GetInstance().GetGameWorld().GetLocalPlayer();
		if (other.gameObject != player.GetObject() || !player.InPlayingState())
		{
			return;
		}
		player.AddHp(Hp);
		player.GetUserState().AddCash(Cash);
		player.GetUserState().AddEnegy(Ammo);
		if (mInfo.m_LootType == LootType.VEHICLE)
		{
			player.CallVehicle((EVehicleType)(int)mInfo.Param1);
		}
		player.PickUp(mInfo.m_LootType, Cash);
		mPoint.DestoryItem();
	}
}
