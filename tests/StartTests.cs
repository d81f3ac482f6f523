/*
 * Checks the app loop made by CreateGameAppScript. Controller polling must print only when the
 * joystick list changes between empty and not empty. The glow intensity must ease toward its
 * target from one frame to the next.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void ControllerPollingLogsOnlyTheChangeBetweenNoneAndSome()
	{
		Play.NewScene();
		// The static flag is reset so that the first poll sees the change to one pad.
		GameAppScript.IsControllerConnected = false;
		GameApp.GetInstance().CreateGameAppScript();
		UnityStandIn.SetJoysticks("Pad1");
		Assert.Contains("Pad1 Connected!", Play.Output(() => Play.Seconds(3.5f)));
		UnityStandIn.SetJoysticks("Pad1", "Pad2");
		Assert.DoesNotContain("Connected!", Play.Output(() => Play.Seconds(3.5f)));
		UnityStandIn.SetJoysticks();
		Assert.Contains("Disconnected", Play.Output(() => Play.Seconds(3.5f)));
	}

	[Fact]
	public void TheAppLoopRunsEachFrameAndFadesTheGlowByTheFrameDelta()
	{
		Play.NewScene();
		GlowEffect glow = Play.MainCamera().AddComponent<GlowEffect>();
		GameApp.GetInstance().CreateGameAppScript();
		PostProcessRender.GetInstance().SetTargetGlowEffect(new GlowEffectParameter { glowIntensity = 0f, duration = 0.05f });
		Play.Frames(2);
		// With a 1 s duration, one frame moves the glow only a small step from 0 toward 3; twenty
		// seconds reach 3.
		PostProcessRender.GetInstance().SetTargetGlowEffect(new GlowEffectParameter { glowIntensity = 3f, duration = 1f });
		Play.Frames(1);
		Assert.InRange(glow.glowIntensity, 0.05f, 0.15f);
		Play.Seconds(20f);
		Assert.Equal(3f, glow.glowIntensity, 2);
	}
}
