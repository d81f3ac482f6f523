// Stands in for the game (logic) server: a TCP listener on 127.0.0.1 that reads the packets NetworkManager frames, records them, and answers the role login and the save upload.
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

	private void ReadLoop(TcpClient client)
	{
		try
		{
			NetworkStream stream = client.GetStream();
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
				BytesBuffer reply = Answer(id, new BytesBuffer(body));
				if (reply != null)
				{
					NetworkManager.WriteFrame(stream, id, reply.GetBytes());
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
		client.Close();
		Console.WriteLine("[GameServer] connection closed");
	}
}
