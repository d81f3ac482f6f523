/*
 * Checks trigger zones that react only to objects on the player layer. A glow zone copies its
 * parameters onto the camera's GlowEffect, and a fog zone fades the fog towards its colour. Each
 * test builds a trigger box and an entering box, then runs frames so the trigger callbacks happen.
 */
using UnityEngine;
using Xunit;

public class GlowZoneTests
{
	[Fact]
	public void APlayerEnteringTheZoneSetsTheCameraGlowToItsParameters()
	{
		Play.NewScene();
		GlowEffect glow = Play.MainCamera().AddComponent<GlowEffect>();
		GameApp.GetInstance().CreateGameAppScript();
		GameObject zone = new GameObject("GlowZone");
		zone.AddComponent<BoxCollider>().isTrigger = true;
		GlowEffectTrigger trigger = zone.AddComponent<GlowEffectTrigger>();
		trigger.m_Parameters = new GlowEffectParameter { glowIntensity = 2.5f, blurIterations = 5, blurSpread = 0.3f, glowTint = Color.red, duration = 0.05f };
		GameObject player = new GameObject("Player");
		player.layer = PhysicsLayer.PLAYER;
		player.AddComponent<BoxCollider>();
		// The player starts at x = 10, outside the zone, so nothing may change until it is moved
		// to the origin.
		player.transform.position = new Vector3(10, 0, 0);
		Play.Frames(2);
		Assert.NotEqual(2.5f, glow.glowIntensity);
		player.transform.position = Vector3.zero;
		Play.Frames(2);
		Assert.Equal(2.5f, glow.glowIntensity, 3);
		Assert.Equal(5, glow.blurIterations);
		Assert.Equal(Color.red, glow.glowTint);
	}

	[Fact]
	public void APlayerEnteringAFogZoneFadesTheFogToItsColour()
	{
		Play.NewScene();
		GameApp.GetInstance().CreateGameAppScript();
		GameObject zone = new GameObject("FogZone");
		zone.AddComponent<BoxCollider>().isTrigger = true;
		FogTrigger trigger = zone.AddComponent<FogTrigger>();
		trigger.m_fogChange = true;
		trigger.m_fogColor = new Color32(40, 120, 200, 255);
		GameObject player = new GameObject("Player");
		player.layer = PhysicsLayer.PLAYER;
		player.AddComponent<BoxCollider>();
		// Twenty seconds leaves the fade time to finish. Comparing as Color32 checks the result at
		// byte precision.
		Play.Seconds(20f);
		Assert.Equal(trigger.m_fogColor, (Color32)RenderSettings.fogColor);
	}

	[Fact]
	public void AnObjectOffThePlayerLayerLeavesTheGlowAlone()
	{
		Play.NewScene();
		GlowEffect glow = Play.MainCamera().AddComponent<GlowEffect>();
		GameObject zone = new GameObject("GlowZone");
		zone.AddComponent<BoxCollider>().isTrigger = true;
		zone.AddComponent<GlowEffectTrigger>().m_Parameters = new GlowEffectParameter { glowIntensity = 7f, duration = 0.05f };
		// The crate stays on the default layer and overlaps the zone, so only the layer keeps the
		// glow from changing.
		new GameObject("Crate").AddComponent<BoxCollider>();
		Play.Frames(3);
		Assert.NotEqual(7f, glow.glowIntensity);
	}
}
