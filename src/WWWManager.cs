using System.Collections.Generic;
using UnityEngine;

// The HTTP queue of GameApp: one request at a time, fetched through WWW in the background; replies are
// handled in Loop, on the main loop.
public class WWWManager
{
	private const double TIME_OUT_SECONDS = 10;

	private Queue<WWWRequest> mQueue = new Queue<WWWRequest>();
	private bool mStarted;
	private WWWRequest mRequest;
	private WWW mWWW;
	private System.Diagnostics.Stopwatch mWatch = new System.Diagnostics.Stopwatch();

	public void SendRequest(WWWRequest request)
	{
		mQueue.Enqueue(request);
	}

	public void Start()
	{
		mStarted = true;
	}

	public void Loop()
	{
		if (mRequest == null)
		{
			if (mStarted && mQueue.Count > 0)
			{
				WWWRequest next = mQueue.Dequeue();
				mWWW = new WWW(next.GetRequestUrl(), next.GetRequestBody());
				mRequest = next;
				mWatch.Restart();
			}
			return;
		}
		WWWRequest request = mRequest;
		if (mWWW.isDone)
		{
			mRequest = null;
			if (mWWW.error != null)
			{
				Debug.Log("[WWW] " + request.GetType().Name + " failed: " + mWWW.error);
				request.OnResponseError();
			}
			else
			{
				request.ReadReply(mWWW.bytes);
				request.ProcessLogic();
			}
		}
		else if (mWatch.Elapsed.TotalSeconds > TIME_OUT_SECONDS)
		{
			mRequest = null;
			Debug.Log("[WWW] " + request.GetType().Name + " timed out");
			request.OnTimeOut();
		}
	}
}
