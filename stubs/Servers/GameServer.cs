// Stands in for the game (logic) server: a TCP listener on 127.0.0.1 that reads the packets NetworkManager frames, records them, and answers the role login and the save upload.
// The clients that enter an online stage (GetSceneStateRequest) share one room: each gets its team (the scene-state answer, one byte: blue, red in turn), hears of every other with a new-player packet (int id, string name, byte team), and gets the others' in-battle packets relayed with the sender's id before the body. It computes no battle result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
	public const int PORT = 7000;

	private TcpListener mListener;
	private List<TcpClient> mClients = new List<TcpClient>();
	private List<ReceivedPacket> mReceived = new List<ReceivedPacket>();
	private List<Member> mRoom = new List<Member>();

	// A client as its role login named it, and its team in the room.
	private class Member
	{
		public Stream Stream;
		public int Id;
		public string Name;
		public byte Team;
	}

	public int Port { get; private set; }

	public Accounts Accounts;

	public void Start(int port)
	{
		mListener = new TcpListener(IPAddress.Loopback, port);
		mListener.Start();
		Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
		Thread acceptThread = new Thread(AcceptLoop);
		acceptThread.IsBackground = true;
		acceptThread.Start();
		Console.WriteLine("[GameServer] listening on 127.0.0.1:" + Port);
	}

	public void Stop()
	{
		mListener.Stop();
		lock (mClients)
		{
			foreach (TcpClient client in mClients)
			{
				client.Close();
			}
			mClients.Clear();
		}
	}

	public List<ReceivedPacket> GetReceived()
	{
		lock (mReceived)
		{
			return new List<ReceivedPacket>(mReceived);
		}
	}

	public bool WaitForPackets(int count, int timeoutMs)
	{
		DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
		while (GetReceived().Count < count)
		{
			if (DateTime.Now > end)
			{
				return false;
			}
			Thread.Sleep(10);
		}
		return true;
	}

	public int ClientCount
	{
		get
		{
			lock (mClients)
			{
				return mClients.Count;
			}
		}
	}

	private void AcceptLoop()
	{
		try
		{
			while (true)
			{
				TcpClient client = mListener.AcceptTcpClient();
				lock (mClients)
				{
					mClients.Add(client);
				}
				Thread readThread = new Thread(() => ReadLoop(client));
				readThread.IsBackground = true;
				readThread.Start();
			}
		}
		catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
		{
		}
	}

	// Replies use the request's id: the role login gets its result byte; the save upload gets its result byte and the isRegist it carried.
	private BytesBuffer Answer(int id, BytesBuffer body)
	{
		BytesBuffer reply = new BytesBuffer();
		if (id == RequestID.ROLE_LOGIN)
		{
			int userId = body.ReadInt();
			bool known = Accounts == null || Accounts.FindById(userId) != null;
			reply.AddByte((byte)(known ? ELogicServerResult.OK : ELogicServerResult.LOGIN_FAILED));
			return reply;
		}
		if (id == RequestID.UPLOAD_DATA)
		{
			bool isRegist = body.ReadBool();
			bool readable = UserStateFile.Read(new UserState(), new StringReader(body.ReadString()));
			reply.AddByte((byte)(readable ? ELogicServerResult.OK : ELogicServerResult.SAVE_DATA_INVALID));
			reply.AddBool(isRegist);
			return reply;
		}
		return null;
	}

	private void Send(Member member, int id, BytesBuffer body)
	{
		try
		{
			NetworkManager.WriteFrame(member.Stream, id, body.GetBytes());
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException)
		{
		}
	}

	private static BytesBuffer NewPlayer(Member member)
	{
		BytesBuffer body = new BytesBuffer();
		body.AddInt(member.Id);
		body.AddString(member.Name);
		body.AddByte(member.Team);
		return body;
	}

	private void Room(Member me, int id, byte[] body)
	{
		if (id == RequestID.GET_SCENE_STATE)
		{
			mRoom.Remove(me);
			me.Team = (byte)(mRoom.Count % 2);
			Send(me, id, new BytesBuffer(new byte[] { me.Team }));
			foreach (Member other in mRoom)
			{
				Send(me, RequestID.NEW_PLAYER, NewPlayer(other));
				Send(other, RequestID.NEW_PLAYER, NewPlayer(me));
			}
			mRoom.Add(me);
			Console.WriteLine("[GameServer] " + me.Name + " entered the room, team " + me.Team + ", " + mRoom.Count + " in it");
		}
		else if (mRoom.Contains(me) && id != RequestID.ROOM_TIME_SYNC)
		{
			BytesBuffer relayed = new BytesBuffer();
			relayed.AddInt(me.Id);
			foreach (byte b in body)
			{
				relayed.AddByte(b);
			}
			foreach (Member other in mRoom)
			{
				if (other != me)
				{
					Send(other, id, relayed);
				}
			}
			if (id == RequestID.LEAVE_ROOM)
			{
				mRoom.Remove(me);
			}
		}
	}

	private void ReadLoop(TcpClient client)
	{
		Member me = new Member();
		try
		{
			NetworkStream stream = client.GetStream();
			me.Stream = stream;
			while (true)
			{
				BytesBuffer header = new BytesBuffer(NetworkManager.ReadExactly(stream, NetworkManager.HEADER_SIZE));
				int length = header.ReadInt();
				int id = header.ReadInt();
				byte[] body = NetworkManager.ReadExactly(stream, length);
				Console.WriteLine("[GameServer] id=" + id + " body=" + body.Length + " bytes");
				lock (mReceived)
				{
					mReceived.Add(new ReceivedPacket(id, body));
				}
				if (id == RequestID.ROLE_LOGIN)
				{
					BytesBuffer login = new BytesBuffer(body);
					me.Id = login.ReadInt();
					me.Name = login.ReadString();
				}
				BytesBuffer reply = Answer(id, new BytesBuffer(body));
				lock (mRoom)
				{
					if (reply != null)
					{
						NetworkManager.WriteFrame(stream, id, reply.GetBytes());
					}
					Room(me, id, body);
				}
			}
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
		{
		}
		lock (mClients)
		{
			mClients.Remove(client);
		}
		lock (mRoom)
		{
			mRoom.Remove(me);
		}
		client.Close();
		Console.WriteLine("[GameServer] connection closed");
	}
}
