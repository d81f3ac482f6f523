using UnityEngine;

/// <summary>
/// 主要用于新手引导的跳出动画部分 
/// </summary>
public class FadeInBlackAfterScript : MonoBehaviour {

    protected float startTime;
    protected bool startFade;

    public float afterSeconds = 3;

	// Use this for initialization
	void Start () {
        startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        // After afterSeconds, fades to black and loads the StartMenu scene.
        if (Time.time - startTime > afterSeconds)
        {
            if (!startFade)
            {
                FadeAnimationScript.GetInstance().FadeInBlack();
                Application.LoadLevel("StartMenu");
            }
        }
	}
}
