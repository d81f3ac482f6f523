/*
 * A single instance registers itself in Awake and starts fully transparent. The first FadeInBlack
 * paints the widget black and starts the clock; later calls do nothing. Update then raises alpha
 * in a straight line, so 0.25 s in gives 0.5 and it stays at 1 after 0.5 s.
 */
using UnityEngine;

// The screen fade: a full-screen widget whose alpha goes to 1 over FADE_TIME.
public class FadeAnimationScript : MonoBehaviour
{
	private const float FADE_TIME = 0.5f;

	private static FadeAnimationScript mInstance;

	private UIWidget mWidget;
	private float mFadeStartTime = -1f;

	public static FadeAnimationScript GetInstance()
	{
		return mInstance;
	}

	void Awake()
	{
		mInstance = this;
		mWidget = GetComponent<UIWidget>();
		mWidget.alpha = 0f;
	}

	void Update()
	{
		if (mFadeStartTime >= 0f)
		{
			mWidget.alpha = Mathf.Clamp01((Time.time - mFadeStartTime) / FADE_TIME);
		}
	}

	public void FadeInBlack()
	{
		if (mFadeStartTime < 0f)
		{
			mWidget.color = Color.black;
			mFadeStartTime = Time.time;
		}
	}
}
