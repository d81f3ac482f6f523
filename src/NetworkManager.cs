/*
 * Keeps one TCP connection to a server. Connect opens it and starts a background reader that turns
 * each frame into a ReceivedPacket on a queue. ProcessReceivedPackets drains that queue, and
 * HandlePacket routes each packet to the main menu or to the playing world. The queue is shared
 * with the reader and is touched only under its lock. SendRequest writes on the caller's thread,
 * and an I/O failure while sending or reading leaves conn null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

// Frame, both ways: [int32 body length][int32 id][body bytes], little-endian as BytesBuffer.
public class NetworkManager
{
	public const int HEADER_SIZE = 8;

	/// <summary>
	/// Null before a successful connect and after a close or a reader stop; SendRequest does
	/// nothing while it is null.
	/// </summary>
	public TcpClient conn;

	private NetworkStream mStream;
	private Thread mReaderThread;
	private Queue<ReceivedPacket> mReceived = new Queue<ReceivedPacket>();

	/// <summary>
	/// mStream is set before conn, so once conn is non-null a stream is there to write to. A
	/// SocketException is only logged and starts no reader.
	/// </summary>
	public void Connect(string ip, int port)
	{
		try
		{
			TcpClient client = new TcpClient();
			client.Connect(ip, port);
			mStream = client.GetStream();
			conn = client;
		}
		catch (SocketException e)
		{
			Debug.Log("NetworkManager: cannot connect to " + ip + ":" + port + " (" + e.Message + ")");
			return;
		}
		mReaderThread = new Thread(ReadLoop);
		mReaderThread.IsBackground = true;
		mReaderThread.Start();
	}

	public void SendRequest(Request request)
	{
		if (conn == null)
		{
			return;
		}
		try
		{
			WriteFrame(mStream, request.requestID, request.GetBody().GetBytes());
		}
		catch (IOException)
		{
			CloseConnection();
		}
	}

	public void ProcessReceivedPackets()
	{
		// Handlers run outside the lock, so the reader is not held up while a packet is handled.
		while (true)
		{
			ReceivedPacket packet;
			lock (mReceived)
			{
				if (mReceived.Count == 0)
				{
					return;
				}
				packet = mReceived.Dequeue();
			}
			HandlePacket(packet);
		}
	}

	// The game server answers the role login and the save upload with an ELogicServerResult byte (the upload's answer then carries its isRegist); the room's packets go to the stage in play.
	private void HandlePacket(ReceivedPacket packet)
	{
		if (packet.id != RequestID.ROLE_LOGIN && packet.id != RequestID.UPLOAD_DATA)
		{
			GameWorld world = GameApp.GetInstance().GetGameWorld();
			if (world != null && world.State == GameState.Playing)
			{
				world.OnPacket(packet);
			}
			return;
		}
		MainMenu2DScript menu = MainMenu2DScript.mInstance;
		if (menu == null)
		{
			return;
		}
		ELogicServerResult result = (ELogicServerResult)packet.body.ReadByte();
		if (result == ELogicServerResult.LOGIN_FAILED)
		{
			menu.LogicServerFailed();
		}
		else if (result == ELogicServerResult.SAVE_DATA_INVALID)
		{
			menu.LogicSavaDataInvalid();
		}
		else if (packet.id == RequestID.ROLE_LOGIN)
		{
			Lobby.GetInstance().SetChannelID(GameApp.GetInstance().GetUserState().GetOnlineUserId());
			menu.CorrectLogin();
			menu.UploadDataLogic();
		}
		else
		{
			menu.OnUploadDataComplete(packet.body.ReadBool());
		}
	}

	public void CloseConnection()
	{
		// Clearing conn first stops SendRequest from writing. Closing the client also ends the
		// reader's blocked read with an exception.
		TcpClient client = conn;
		conn = null;
		if (client != null)
		{
			client.Close();
		}
	}

	private void ReadLoop()
	{
		NetworkStream stream = mStream;
		try
		{
			while (true)
			{
				byte[] header = ReadExactly(stream, HEADER_SIZE);
				BytesBuffer headerBuffer = new BytesBuffer(header);
				int length = headerBuffer.ReadInt();
				int id = headerBuffer.ReadInt();
				byte[] body = ReadExactly(stream, length);
				lock (mReceived)
				{
					mReceived.Enqueue(new ReceivedPacket(id, body));
				}
			}
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException)
		{
		}
		conn = null;
	}

	/// <summary>
	/// Example: a 3-byte body with id 7 goes out as the 8 header bytes, then the 3 body bytes.
	/// </summary>
	public static void WriteFrame(Stream stream, int id, byte[] body)
	{
		BytesBuffer header = new BytesBuffer();
		header.AddInt(body.Length);
		header.AddInt(id);
		stream.Write(header.GetBytes(), 0, HEADER_SIZE);
		stream.Write(body, 0, body.Length);
	}

	public static byte[] ReadExactly(Stream stream, int count)
	{
		byte[] bytes = new byte[count];
		// Throws EndOfStreamException, a kind of IOException, if the peer closes mid-frame, which
		// ends ReadLoop.
		stream.ReadExactly(bytes, 0, count);
		return bytes;
	}
}
