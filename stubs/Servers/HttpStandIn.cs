// Stands in for the HTTP side shared by the game's login, friend and void servers: a listener on 127.0.0.1 that answers GET /Sw2/… with a BytesBuffer body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public abstract class HttpStandIn
{
	public List<string> Received = new List<string>();

	protected Accounts mAccounts;
	private HttpListener mListener;
	private Thread mThread;

	protected HttpStandIn(Accounts accounts)
	{
		mAccounts = accounts;
	}

	public void Start(int port)
	{
		mListener = new HttpListener();
		mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		mListener.Start();
		mThread = new Thread(Listen);
		mThread.IsBackground = true;
		mThread.Start();
	}

	public void Stop()
	{
		mListener.Close();
		mThread.Join();
	}

	private void Listen()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = mListener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			byte[] body;
			using (MemoryStream stream = new MemoryStream())
			{
				context.Request.InputStream.CopyTo(stream);
				body = stream.ToArray();
			}
			string path = context.Request.Url.AbsolutePath;
			BytesBuffer reply;
			lock (mAccounts)
			{
				lock (Received)
				{
					Received.Add(path);
				}
				reply = Answer(path, ParseQuery(context.Request.Url.Query), body);
			}
			Console.WriteLine("[" + GetType().Name + "] " + context.Request.HttpMethod + " " + path + (reply == null ? " -> 404" : ""));
			byte[] bytes = reply == null ? new byte[0] : reply.GetBytes();
			context.Response.StatusCode = reply == null ? 404 : 200;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	protected abstract BytesBuffer Answer(string path, Dictionary<string, string> query, byte[] body);

	private static Dictionary<string, string> ParseQuery(string query)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		foreach (string pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int equals = pair.IndexOf('=');
			string key = equals < 0 ? pair : pair.Substring(0, equals);
			string value = equals < 0 ? "" : pair.Substring(equals + 1);
			values[Uri.UnescapeDataString(key)] = Uri.UnescapeDataString(value);
		}
		return values;
	}

	protected static string Text(Dictionary<string, string> query, string key)
	{
		string value;
		if (!query.TryGetValue(key, out value) || value.Length == 0)
		{
			return "";
		}
		return Encoding.UTF8.GetString(Convert.FromBase64String(value.Replace(' ', '+')));
	}

	protected static int Number(Dictionary<string, string> query, string key)
	{
		string value;
		int number;
		query.TryGetValue(key, out value);
		int.TryParse(value, out number);
		return number;
	}

	protected static BytesBuffer Code(int code)
	{
		BytesBuffer bb = new BytesBuffer();
		bb.AddInt(code);
		return bb;
	}
}
