/*
 * Checks the game-server link against a local GameServer. Requests sent through NetworkManager
 * must arrive with their ids and exact little-endian bodies, and closing must clear the connection
 * and drop the server's client. A server that stops or is down must leave conn null, and sending
 * then must not throw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameServerLinkTests
{
	[Fact]
	public void RequestsReachTheServerWithTheirIdAndBodyAndCloseEndsTheConnection()
	{
		Play.NewScene();
		TimeManager.GetInstance().Init();
		// TimeManager is initialised and run for a few frames first, because the transform request
		// ends with its NetworkTime.
		Play.Frames(3);
		GameServer server = new GameServer();
		server.Start(0);
		GameApp.GetInstance().CreateNetwork("127.0.0.1", server.Port);
		NetworkManager network = GameApp.GetInstance().GetNetworkManager();
		network.SendRequest(new PlayerChangeWeaponRequest(2));
		network.SendRequest(new SendTransformStateRequest(new Vector3(1.5f, -2f, 30f), new Vector3(0f, 90.5f, 0f)));
		List<pickUpPointInfo> points = new List<pickUpPointInfo> { new pickUpPointInfo(1, 2, 300), new pickUpPointInfo(3, 4, -1) };
		network.SendRequest(new SendPickUpInfoRequest(points, new List<byte> { 7, 8, 9 }, 0x01020304));
		Assert.True(server.WaitForPackets(3, 5000));
		List<ReceivedPacket> received = server.GetReceived();
		// Ids arrive in send order: 111 for the weapon change, 301 for the transform and 151 for
		// the pickup info.
		Assert.Equal(new[] { 111, 301, 151 }, received.ConvertAll(p => p.id));
		Assert.Equal(new byte[] { 2 }, received[0].body.GetBytes());
		// Each value is scaled by 10 and written as a little-endian 16-bit number: 1.5 becomes 15,
		// 0; -2 becomes -20, written 236, 255; 30 becomes 300, written 44, 1; the 90.5 y rotation
		// becomes 905, written 137, 3.
		List<byte> transform = new List<byte> { 15, 0, 236, 255, 44, 1, 137, 3 };
		transform.AddRange(BitConverter.GetBytes(TimeManager.GetInstance().NetworkTime));
		Assert.Equal(transform.ToArray(), received[1].body.GetBytes());
		// 0x01020304 is written little-endian as 4, 3, 2, 1. Then comes a count of 2 points, each
		// written as two bytes and a 16-bit value (300 becomes 44, 1 and -1 becomes 255, 255),
		// then a count of 3 and the bytes 7, 8, 9.
		Assert.Equal(new byte[] { 4, 3, 2, 1, 2, 1, 2, 44, 1, 3, 4, 255, 255, 3, 7, 8, 9 }, received[2].body.GetBytes());
		Assert.Equal(1, server.ClientCount);
		network.CloseConnection();
		// CloseConnection clears conn at once, while the server notices the drop only a little
		// later.
		Assert.Null(network.conn);
		Assert.True(SpinWait.SpinUntil(() => server.ClientCount == 0, 5000));
		GameApp.GetInstance().DestoryNetWork();
		Assert.Null(GameApp.GetInstance().GetNetworkManager());
		server.Stop();
	}

	[Fact]
	public void AServerThatDropsTheLinkOrIsDownLeavesNoConnectionAndSendingDoesNothing()
	{
		GameServer server = new GameServer();
		server.Start(0);
		GameApp.GetInstance().CreateNetwork("127.0.0.1", server.Port);
		NetworkManager network = GameApp.GetInstance().GetNetworkManager();
		network.SendRequest(new PlayerChangeWeaponRequest(1));
		Assert.True(server.WaitForPackets(1, 5000));
		server.Stop();
		// Stopping the server must clear conn on the client side without any call from the test.
		Assert.True(SpinWait.SpinUntil(() => network.conn == null, 5000));
		network.SendRequest(new PlayerChangeWeaponRequest(2));
		// With the server stopped, a new network gets no connection, and sending through it must
		// still return quietly.
		GameApp.GetInstance().CreateNetwork("127.0.0.1", server.Port);
		Assert.Null(GameApp.GetInstance().GetNetworkManager().conn);
		GameApp.GetInstance().GetNetworkManager().SendRequest(new PlayerChangeWeaponRequest(2));
		GameApp.GetInstance().DestoryNetWork();
	}
}
