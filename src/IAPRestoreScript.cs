/*
 * Maps a restored purchase product ID to its IAP item and delivers that item to the user state;
 * any other ID is ignored.
 */
using UnityEngine;

public class IAPRestoreScript : MonoBehaviour {

    public void RestoreIAPContent(string id)
    {
        if (id == "com.obrenex.starwarfare.rookie099")
        {
            GameApp.GetInstance().GetUserState().DeliverIAPItem(IAPName.ROOKIE);

            Debug.Log("Deliver Rookie.");

        }
        else if (id == "com.obrenex.starwarfare.sergeant299")
        {
            GameApp.GetInstance().GetUserState().DeliverIAPItem(IAPName.SERGEANT);
            Debug.Log("Deliver SERGEANT.");
        }
    }
}
