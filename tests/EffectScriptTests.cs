/*
 * Drives small effect components through simulated time and checks the values each one writes back
 * to its own object: light intensity, position, emitter state, scale, material tint, facing and
 * animation. Each test starts an empty scene with Play.NewScene, builds one object, adds the
 * component and sets its public fields, then advances time with Play.Seconds or Play.Frames before
 * asserting. Inside a test, each Play.Seconds call continues from where the previous one stopped,
 * so the second check in a test is at the summed time.
 */
using UnityEngine;
using Xunit;

public class EffectScriptTests
{
	[Fact]
	public void TheLightBlinksUpToItsMaximumAndBackDown()
	{
		Play.NewScene();
		GameObject lamp = new GameObject("Lamp");
		Light light = lamp.AddComponent<Light>();
		light.intensity = 0f;
		BlinkLightScript blink = lamp.AddComponent<BlinkLightScript>();
		blink.StandbyDuration = 0.5f;
		blink.BlinkDuration = 0.2f;
		// With a 0.5 s standby and a 0.2 s blink, the intensity is expected at its peak of 8 after
		// 0.3 s and back at 0 after 1.1 s in total.
		Play.Seconds(0.3f);
		Assert.Equal(8f, light.intensity);
		Play.Seconds(0.8f);
		Assert.Equal(0f, light.intensity);
	}

	[Fact]
	public void TheFloatScriptMovesItsObjectToItsTargetAndStays()
	{
		Play.NewScene();
		GameObject box = new GameObject("Float");
		box.transform.position = new Vector3(1, 0, 0);
		FloatScript floating = box.AddComponent<FloatScript>();
		floating.TargetPosition = new Vector3(0, 2, 0);
		floating.StartSpeed = 4f;
		floating.StayTime = 5f;
		// At 0.3 s the height must lie between 0.5 and 1.99, so the box is moving but has not
		// arrived. At 1.8 s in total it must sit at y = 2 to three decimals while x is still 1,
		// even though the target's x is 0.
		Play.Seconds(0.3f);
		Assert.InRange(box.transform.position.y, 0.5f, 1.99f);
		Play.Seconds(1.5f);
		Assert.Equal(2f, box.transform.position.y, 3);
		Assert.Equal(1f, box.transform.position.x, 3);
	}

	[Fact]
	public void TheEmitterStopsEmittingAfterItsLife()
	{
		Play.NewScene();
		GameObject smoke = new GameObject("Smoke");
		ParticleEmitter emitter = smoke.AddComponent<ParticleEmitter>();
		smoke.AddComponent<AutoStopEmitScript>().life = 0.5f;
		// With a life of 0.5 s, the emitter is still on at 0.3 s and must be off by 0.7 s.
		Play.Seconds(0.3f);
		Assert.True(emitter.emit);
		Play.Seconds(0.4f);
		Assert.False(emitter.emit);
	}

	[Fact]
	public void TheBallGrowsToItsMaximumScaleThenShrinks()
	{
		Play.NewScene();
		GameObject ball = new GameObject("Ball");
		BallTrembleScript tremble = ball.AddComponent<BallTrembleScript>();
		tremble.minScale = 1f;
		tremble.maxScale = 1.5f;
		tremble.scaleSpeed = 1f;
		// Growing at speed 1 from 1 toward 1.5, x should reach the maximum by 0.55 s; the upper
		// bound of 1.6 leaves room for one step past it. After 0.85 s in total it should have come
		// back down into 1.2–1.35, and z must match x.
		Play.Seconds(0.55f);
		Assert.InRange(ball.transform.localScale.x, 1.5f, 1.6f);
		Play.Seconds(0.3f);
		Assert.InRange(ball.transform.localScale.x, 1.2f, 1.35f);
		Assert.Equal(ball.transform.localScale.x, ball.transform.localScale.z);
	}

	[Fact]
	public void TheTintColourPingPongsOnTheMaterial()
	{
		Play.NewScene();
		GameObject glass = new GameObject("Glass");
		Renderer renderer = glass.AddComponent<Renderer>();
		renderer.material = new Material(Shader.Find("Particles/Additive"));
		renderer.material.SetColor("_TintColor", new Color(0, 0, 0, 1));
		ChangeTintColor tint = glass.AddComponent<ChangeTintColor>();
		tint.from = new Color(0, 0, 0, 1);
		tint.to = Color.white;
		tint.Speed = 1f;
		// At speed 1 from black to white, red is expected near 0.5 at 0.5 s, near 1 at 1 s, and
		// near 0.5 again at 1.5 s. This shows the colour turns back at white instead of jumping to
		// black.
		Play.Seconds(0.5f);
		Assert.InRange(renderer.material.GetColor("_TintColor").r, 0.45f, 0.6f);
		Play.Seconds(0.5f);
		Assert.InRange(renderer.material.GetColor("_TintColor").r, 0.9f, 1f);
		Play.Seconds(0.5f);
		Assert.InRange(renderer.material.GetColor("_TintColor").r, 0.4f, 0.55f);
	}

	[Fact]
	public void FaceToPlayerKeepsItsObjectAtItsRadiusFacingTheCamera()
	{
		Play.NewScene();
		// The camera sits 10 units along +z. After three frames the halo should be 2 units out
		// along local z and facing +z, toward the camera.
		Play.MainCamera().transform.position = new Vector3(0, 0, 10);
		GameObject halo = new GameObject("Halo");
		halo.AddComponent<FaceToPlayerScript>().Radius = 2f;
		Play.Frames(3);
		Assert.Equal(2f, halo.transform.localPosition.z, 3);
		Assert.Equal(1f, halo.transform.forward.z, 3);
	}

	[Fact]
	public void LookAtCameraTurnsItsObjectToTheCamera()
	{
		Play.NewScene();
		GameObject sign = new GameObject("Sign");
		sign.AddComponent<LookAtCameraScript>();
		Play.Frames(2);
		// The camera moves only after the first two frames, so the final facing along +x shows the
		// sign keeps turning after it starts.
		Play.MainCamera().transform.position = new Vector3(5, 0, 0);
		Play.Frames(3);
		Assert.Equal(1f, sign.transform.forward.x, 3);
	}

	[Fact]
	public void TheShotgunPlaysItsFireClipOnItsTimer()
	{
		Play.NewScene();
		GameObject gun = new GameObject("Shotgun");
		Animation animation = gun.AddComponent<Animation>();
		gun.AddComponent<AdvancedShotgunAnimationScript>();
		// The fire clip has not started at 0.3 s but is playing at 0.6 s, with WrapMode.Once.
		Play.Seconds(0.3f);
		Assert.False(animation.IsPlaying("fire"));
		Play.Seconds(0.3f);
		Assert.True(animation.IsPlaying("fire"));
		Assert.Equal(WrapMode.Once, animation["fire"].wrapMode);
	}
}
