using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[Collection("Servers")]
public class OnlineBattleTests
{
	/// <summary>
	/// The mode pages the stage could show; the first test checks that only the page for the
	/// login's mode exists.
	/// </summary>
	private static readonly string[] PAGES = { "TDMPage", "KOHPage", "DominationPage", "CTFPage", "FFAPage", "MutantPage" };

	// A guest of a fresh device with the FN SCAR plays QuickRegister into the online menu, then enters the online stage as `level` does.
	private static GameWorld Enter()
	{
		Play.StartMenu("mSelectedGun=FN_SCAR");
		Assert.True(Play.Until(() => GameObject.Find("QuickRegister") != null));
		HostActions.Run("frames 2");
		HostActions.Run("click QuickRegister");
		Assert.True(Play.Until(() => Application.loadedLevelName == UIStateManager.ONLINE_MENU_SCENE));
		HostActions.Run("level " + OnlineStageScene.SCENE);
		return GameApp.GetInstance().GetGameWorld();
	}

	/// <summary>
	/// The local player's channel id: Bob targets it in his hit requests, and packets relayed to
	/// Bob start with it.
	/// </summary>
	private static int Me()
	{
		return Lobby.GetInstance().GetChannelID();
	}

	// The body the game server got last with that id.
	private static byte[] Received(int id)
	{
		Assert.True(Play.Until(() => ServerStandIn.Game.GetReceived().Exists(p => p.id == id)));
		return ServerStandIn.Game.GetReceived().FindLast(p => p.id == id).body.GetBytes();
	}

	/// <summary>
	/// Packs ints as 4 bytes and shorts as 2 in BitConverter's machine byte order, and anything
	/// else as one byte through Convert.ToByte, so a bool becomes 0 or 1. For example, Bytes(7,
	/// (short)1, (byte)2, false) gives 4 + 2 + 1 + 1 = 8 bytes.
	/// </summary>
	private static byte[] Bytes(params object[] parts)
	{
		List<byte> bytes = new List<byte>();
		foreach (object part in parts)
		{
			bytes.AddRange(part is int ? BitConverter.GetBytes((int)part) : part is short ? BitConverter.GetBytes((short)part) : new byte[] { Convert.ToByte(part) });
		}
		return bytes.ToArray();
	}

	// A second client of the room that speaks the game server's frames itself: it logs in as Bob and enters the stage.
	private class Guest : IDisposable
	{
		public Account Account = ServerStandIn.Accounts.AddGuest("device-bob");
		private TcpClient mClient = new TcpClient(ServerStandIn.HOST, ServerStandIn.GAME_PORT);

		public Guest()
		{
			// With this timeout, a read on the stream throws after 5 s without data instead of
			// blocking the test forever.
			mClient.GetStream().ReadTimeout = 5000;
			Send(new RoleLoginRequest("Bob", Account.UserId, "today", (byte)EUserType.GUEST, false));
			// The scene-state request goes out only after the ROLE_LOGIN reply has been read.
			Read(RequestID.ROLE_LOGIN);
			Send(new GetSceneStateRequest());
		}

		public void Send(Request request)
		{
			Send(request.requestID, request.GetBody().GetBytes());
		}

		public void Send(int id, byte[] body)
		{
			NetworkManager.WriteFrame(mClient.GetStream(), id, body);
		}

		public void MoveTo(GameWorld world, Vector3 position)
		{
			Send(new SendTransformStateRequest(position, Vector3.zero));
			// Waits until the local world has applied Bob's transform, so the test body sees him
			// at the new spot.
			Assert.True(Play.Until(() => world.GetRemotePlayers()[0].GetPosition() == position));
		}

		// The body of the next packet with that id.
		public byte[] Read(int id)
		{
			while (true)
			{
				// Each frame is a header of two ints, the body length and then the id, followed by
				// the body. The body is read even for other ids, so the stream stays aligned on
				// the next header.
				BytesBuffer header = new BytesBuffer(NetworkManager.ReadExactly(mClient.GetStream(), NetworkManager.HEADER_SIZE));
				int length = header.ReadInt();
				int got = header.ReadInt();
				byte[] body = NetworkManager.ReadExactly(mClient.GetStream(), length);
				if (got == id)
				{
					return body;
				}
			}
		}

		public void Dispose()
		{
			mClient.Close();
		}
	}

	private static void Online(Action<GameWorld, Guest> job, Mode mode = Mode.VS_KOTH)
	{
		ServerStandIn.StartAll();
		ServerStandIn.Login.ServerMode = mode;
		try
		{
			GameWorld world = Enter();
			using (Guest bob = new Guest())
			{
				// Bob joins after the local client is already in the stage, so this waits for his
				// arrival.
				Assert.True(Play.Until(() => world.GetRemotePlayers().Count == 1));
				job(world, bob);
			}
		}
		finally
		{
			// The network type and connection are reset before the servers stop, so later tests
			// begin offline even after a failure.
			GameApp.GetInstance().GetGameMode().TypeOfNetwork = NetworkType.Single;
			GameApp.GetInstance().DestoryNetWork();
			ServerStandIn.StopAll();
		}
	}

	[Fact]
	public void TheOnlineStageShowsTheLoginsModePageAndTheOtherGuestJoinsTheRoomAsARemotePlayer()
	{
		Online((world, bob) =>
		{
			Assert.Equal(new[] { "DominationPage" }, PAGES.Where(page => GameObject.Find(page) != null));
			Assert.Null(GameObject.Find("ScorePage"));
			Assert.Null(GameObject.Find("RebirthOnline"));
			RemotePlayer remote = world.GetRemotePlayers()[0];
			// Bob's remote takes his user id as its channel id, the name RemotePlayer_Bob, the red
			// team and the spawn position, while the local player is blue.
			Assert.Equal(new object[] { bob.Account.UserId, "RemotePlayer_Bob", TeamName.Red, GameObject.Find(GameWorld.PLAYER_SPAWN).transform.position }, new object[] { remote.GetChannelID(), remote.GetObject().name, remote.Team, remote.GetPosition() });
			Assert.Equal(TeamName.Blue, world.GetLocalPlayer().Team);
			Assert.Equal(new byte[] { 1 }, bob.Read(RequestID.GET_SCENE_STATE));
			BytesBuffer me = new BytesBuffer(bob.Read(RequestID.NEW_PLAYER));
			// NEW_PLAYER tells Bob about the local guest: its channel id, the name "Guest" plus
			// that id, then a zero byte.
			Assert.Equal(new object[] { Me(), "Guest" + Me(), (byte)0 }, new object[] { me.ReadInt(), me.ReadString(), me.ReadByte() });
		}, Mode.Domination);
	}

	[Fact]
	public void TheScoreButtonTogglesItsPageAndAfterDeathRebirthOnlineRebirthsAndHidesItself()
	{
		Online((world, bob) =>
		{
			UISprite icon = GameObject.Find("ScoreButton").GetComponentInChildren<UISprite>();
			HostActions.Run("click ScoreButton");
			Assert.Equal("score_d", icon.spriteName);
			Assert.NotNull(GameObject.Find("ScorePage"));
			HostActions.Run("click ScoreButton");
			Assert.Equal("score_n", icon.spriteName);
			Assert.Null(GameObject.Find("ScorePage"));
			LocalPlayer me = world.GetLocalPlayer();
			for (int i = 0; i < 11; i++)
			{
				bob.Send(new PlayerHitPlayerRequest(Me(), AttackerType.PLAYER, (byte)GunId.FN_SCAR, 0, 0));
			}
			// Eleven hits leave 5 Hp and no rebirth button; the twelfth kills, which shows
			// RebirthOnline and removes the aim.
			Assert.True(Play.Until(() => me.Hp == 5));
			Assert.Null(GameObject.Find("RebirthOnline"));
			bob.Send(new PlayerHitPlayerRequest(Me(), AttackerType.PLAYER, (byte)GunId.FN_SCAR, 0, 0));
			Assert.True(Play.Until(() => GameObject.Find("RebirthOnline") != null));
			Assert.Equal(new object[] { false, GameState.Playing, null }, new object[] { me.InPlayingState(), world.State, GameObject.Find("Aim") });
			HostActions.Run("click RebirthOnline");
			Assert.Empty(Received(RequestID.PLAYER_REBIRTH));
			// The local PLAYER_REBIRTH body is empty, so Bob receives only the 4-byte channel id.
			// Rebirth restores 500 Hp.
			Assert.Equal(Bytes(Me()), bob.Read(RequestID.PLAYER_REBIRTH));
			Assert.Null(GameObject.Find("RebirthOnline"));
			Assert.Equal(new object[] { true, 500 }, new object[] { me.InPlayingState(), me.Hp });
			Assert.NotNull(GameObject.Find("Aim"));
		});
	}

	[Fact]
	public void TheExitBoxsCancelKeepsTheBattleAndItsYesLeavesTheRoomForTheOnlineMenuWithTheStageLost()
	{
		Online((world, bob) =>
		{
			UILabel box = UIMsgBox.instance.transform.Find("Label").GetComponent<UILabel>();
			HostActions.Run("click ExitButton");
			Assert.Equal("Leave the match now? You will get no reward.", box.text);
			HostActions.Run("click CancelButton");
			HostActions.Run("frames 5");
			Assert.False(UIMsgBox.instance.IsMessageShow());
			Assert.Equal(new object[] { GameState.Playing, false }, new object[] { world.State, world.Exit });
			// Cancel keeps the match going and sends nothing to the server.
			Assert.DoesNotContain(ServerStandIn.Game.GetReceived(), p => p.id == RequestID.LEAVE_ROOM);
			HostActions.Run("click ExitButton");
			HostActions.Run("click OKButton");
			Assert.Empty(Received(RequestID.LEAVE_ROOM));
			Assert.Equal(Bytes(Me()), bob.Read(RequestID.LEAVE_ROOM));
			// State and Exit change at once when OK is clicked; the load of the online menu scene
			// follows later.
			Assert.Equal(new object[] { GameState.GameOverUILose, true, false }, new object[] { world.State, world.Exit, UIMsgBox.instance.IsMessageShow() });
			Assert.True(Play.Until(() => Application.loadedLevelName == UIStateManager.ONLINE_MENU_SCENE));
		});
	}

	[Fact]
	public void ComingIntoTheCapturePointTakesItForTheTeamWithItsPlayersInsideAndTheScores()
	{
		Online((world, bob) =>
		{
			bob.MoveTo(world, new Vector3(0f, 0f, 10f));
			world.BattleInfo.TeamScores[0] = 3;
			world.BattleInfo.TeamScores[1] = 5;
			StageTests.Hold(KeyCode.W, 60);
			// The two ints after the channel id are the team scores just set, 3 and 5. The body is
			// four single bytes, three ints and two more bytes, 18 bytes in all.
			byte[] body = Bytes((byte)0, (byte)TeamName.Blue, (byte)0, (byte)1, Me(), 3, 5, (byte)1, (byte)0);
			Assert.Equal(body, Received(RequestID.CHANGE_POINT_CONTROLLER));
			Assert.Equal(Bytes(Me()).Concat(body), bob.Read(RequestID.CHANGE_POINT_CONTROLLER));
			PointScript point = GameObject.Find("CapturePoint_0").GetComponent<PointScript>();
			Assert.Equal(TeamName.Blue, point.Controller);
			// Bob sends a raw body naming Red, and the local point takes that team once the server
			// relays it.
			bob.Send(RequestID.CHANGE_POINT_CONTROLLER, Bytes((byte)0, (byte)TeamName.Red, (byte)0, (byte)0, 0, 0, (byte)0, (byte)1));
			Assert.True(Play.Until(() => point.Controller == TeamName.Red));
		});
	}

	[Fact]
	public void AShotThatHitsTheOtherPlayerGoesToTheServerWhichRelaysItToThem()
	{
		Online((world, bob) =>
		{
			bob.MoveTo(world, new Vector3(0f, 0f, 10f));
			StageTests.Hold(KeyCode.Space, 2);
			// A hit body names the target first, here Bob's user id, then the attacker type, the
			// gun, two zero bytes and a false flag.
			byte[] hit = Bytes(bob.Account.UserId, (byte)AttackerType.PLAYER, (byte)GunId.FN_SCAR, (byte)0, (byte)0, false);
			Assert.Equal(hit, Received(RequestID.PLAYER_HIT_PLAYER));
			Assert.Equal(Bytes(Me()).Concat(hit), bob.Read(RequestID.PLAYER_HIT_PLAYER));
		});
	}

	[Fact]
	public void OnlineTheVoidShieldSendsItsPushAwayFieldAndTheDamageItTakes()
	{
		Online((world, bob) =>
		{
			world.GetLocalPlayer().GetTransform().position = new Vector3(1.5f, 0f, -2f);
			HostActions.Run("key F");
			// Pressing F raises the void shield; 15 and -20 are the x and z set above, times ten.
			Assert.Equal(Bytes(Me(), (short)15, (short)-20, (short)28, (short)100, (short)100, false), Received(RequestID.BLACKHOLE));
			bob.Send(new PlayerHitPlayerRequest(Me(), AttackerType.PLAYER, (byte)GunId.M4A1, 0, 0));
			Assert.Equal(Bytes(Me(), 30), Received(RequestID.SW_VOID_SHIELD_STATE));
			// The M4A1 hit is reported as a shield state packet and does not lower the player's
			// 500 Hp.
			Assert.Equal(500, world.GetLocalPlayer().Hp);
		});
	}

	[Fact]
	public void OfflineTheVoidShieldTakesTheHitsOffItsHpAndItsGlowFollowsTheHpWithAHalfSecondFlash()
	{
		GameWorld world = StageTests.Enter(StageScenes.STAGE, "");
		HostActions.Run("key F");
		ShieldScript shield = world.GetLocalPlayer().GetTransform().GetComponentInChildren<ShieldScript>();
		Material glow = shield.transform.Find("VOID_SHIELD_sphere").renderer.material;
		Assert.Equal(2f, glow.GetFloat("_MMultiplier"));
		// A 50-damage hit lowers the shield to 150 and leaves the player's Hp at 500.
		world.GetLocalPlayer().OnHit(new DamageProperty(null, 50));
		Play.Frames(1);
		Assert.Equal(new object[] { 150, 500 }, new object[] { shield.shieldCurrentHP, world.GetLocalPlayer().Hp });
		// The glow multiplier is 2 after F, jumps into 6 to 6.5 right after the hit, and falls
		// back into 1.5 to 1.9 within half a second.
		Assert.InRange(glow.GetFloat("_MMultiplier"), 6f, 6.5f);
		Play.Seconds(0.5f);
		Assert.InRange(glow.GetFloat("_MMultiplier"), 1.5f, 1.9f);
		Play.Seconds(SwVoidDataManager.HEAVY_SHIELD_TIME);
		// Once HEAVY_SHIELD_TIME has passed, the shield component is gone from the player.
		Assert.Null(world.GetLocalPlayer().GetTransform().GetComponentInChildren<ShieldScript>());
	}
}
