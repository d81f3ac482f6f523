using UnityEngine;

public class AdvancedShotgunAnimationScript : MonoBehaviour {

    protected Timer aniTimer = new Timer();
	// Use this for initialization
	void Start () {
        // Plays the fire animation once every 0.5 seconds, for as long as the object is active.
        aniTimer.SetTimer(0.5F, false);
	}
	
	// Update is called once per frame
	void Update () {
        if (aniTimer.Ready())
        {
            animation["fire"].wrapMode = WrapMode.Once;
            animation.Play("fire");
            aniTimer.Do();
        }
	}
}
