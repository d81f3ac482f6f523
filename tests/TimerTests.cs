/*
 * Tests the Timer and the TimeManager sync loop by moving game time forward through Play in
 * seconds or frames. The first test checks that the timer becomes ready once its interval has
 * passed, that Do restarts the wait, and that Pause holds it back until SetTimer. The second
 * starts a local GameServer, connects the app's network to it, and calls the TimeManager loop once
 * per frame. It then counts the packets the server receives.
 */
using System.Collections.Generic;
using Xunit;

public class TimerTests
{
	[Fact]
	public void ATimerIsReadyAfterItsIntervalAndDoOrPauseHoldItBack()
	{
		Play.NewScene();
		Timer timer = new Timer(0.5f, false);
		Play.Seconds(0.4f);
		Assert.False(timer.Ready());
		// The 0.4 s plus 0.2 s make 0.6 s, which passes the 0.5 s interval.
		Play.Seconds(0.2f);
		Assert.True(timer.Ready());
		timer.Do();
		Assert.False(timer.Ready());
		Play.Seconds(0.6f);
		Assert.True(timer.Ready());
		timer.Pause();
		Assert.False(timer.Ready());
		// After Pause, SetTimer(0.5) makes the timer ready again at once.
		timer.SetTimer(0.5f);
		Assert.True(timer.Ready());
	}

	[Fact]
	public void TheTimeLoopSynchronizesOncePerPeriodUpToItsMaximumAndNetworkTimeAdvances()
	{
		Play.NewScene();
		GameServer server = new GameServer();
		server.Start(0);
		GameApp.GetInstance().CreateNetwork("127.0.0.1", server.Port);
		TimeManager time = TimeManager.GetInstance();
		time.Init();
		time.setPeriod(1f);
		// -1 removes the loop limit. With a 1 s period, 2.5 s of frames gives two syncs, near 1 s
		// and 2 s.
		time.setMaxLoopTimes(-1);
		LoopFor(time, 2.5f);
		// NetworkTime is counted in milliseconds, so 2.5 s reads close to 2500.
		Assert.InRange(time.NetworkTime, 2450, 2550);
		Assert.True(server.WaitForPackets(2, 5000));
		Assert.False(server.WaitForPackets(3, 300));
		// A cap of 3 holds the total to three packets even though three more seconds pass. Each
		// packet has id 13, and their first body bytes count 1, 2, 3.
		time.setMaxLoopTimes(3);
		LoopFor(time, 3f);
		Assert.True(server.WaitForPackets(3, 5000));
		Assert.False(server.WaitForPackets(4, 300));
		List<ReceivedPacket> received = server.GetReceived();
		Assert.Equal(new[] { 13, 13, 13 }, received.ConvertAll(p => p.id));
		Assert.Equal(new byte[] { 1, 2, 3 }, received.ConvertAll(p => p.body.ReadByte()).ToArray());
		// TimeManager is a shared instance, so the limit goes back to -1 for later tests.
		time.setMaxLoopTimes(-1);
		GameApp.GetInstance().DestoryNetWork();
		server.Stop();
	}

	private static void LoopFor(TimeManager time, float seconds)
	{
		// The loop runs ceil(seconds / FRAME_STEP) frames, and each frame advances Play once and
		// then calls Loop once.
		for (int i = 0; i < seconds / HostActions.FRAME_STEP; i++)
		{
			Play.Frames(1);
			time.Loop();
		}
	}
}
