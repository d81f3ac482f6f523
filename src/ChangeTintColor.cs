/*
 * Animates the renderer material's _TintColor between from and to. Mathf.PingPong turns time into
 * a factor that rises from 0 to 1 and falls back, one way every 1/Speed seconds.
 */
using UnityEngine;

public class ChangeTintColor : MonoBehaviour {

    public Color from;
    public Color to;
    public float Speed;

    private Material mMat;

	// Use this for initialization
	void Start () {
        // A material without _TintColor leaves mMat null, so Update changes nothing.
        if (gameObject.renderer.material != null && gameObject.renderer.material.HasProperty("_TintColor"))
        {
            mMat = gameObject.renderer.material;
        }
	}
	
	// Update is called once per frame
	void Update () {
        float factor = Mathf.PingPong(Time.time * Speed, 1);
        if (mMat != null)
        {
            mMat.SetColor("_TintColor", Color.Lerp(from, to, factor));
        }
	}
}
