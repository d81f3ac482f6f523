/*
 * Logs each collider staying in or leaving this object's trigger, and logs it a second time when
 * it is on the Player layer; Start and Update do nothing.
 */
using UnityEngine;

public class VehicleEntity : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerExit(Collider c)
    {
        Debug.Log(c);
        if(c.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log(c);
        }
    }

    void OnTriggerStay(Collider c)
    {
        Debug.Log(c + "aasdasd");
        if (c.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            Debug.Log(c);
        }
    }
}
