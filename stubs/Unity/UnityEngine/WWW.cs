// Stands in for UnityEngine.WWW: a real HTTP request made in the background with HttpClient.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		private static HttpClient mClient = new HttpClient();

		private string mUrl;
		private byte[] mBytes = new byte[0];
		private string mError;
		private volatile bool mDone;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, byte[] postData)
		{
			mUrl = url;
			Task.Run(() => Fetch(postData));
		}

		private async Task Fetch(byte[] postData)
		{
			try
			{
				HttpResponseMessage response;
				if (postData == null)
				{
					response = await mClient.GetAsync(mUrl);
				}
				else
				{
					response = await mClient.PostAsync(mUrl, new ByteArrayContent(postData));
				}
				using (response)
				{
					mBytes = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
					{
						mError = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				mError = e.Message;
			}
			mDone = true;
		}

		public string url
		{
			get { return mUrl; }
		}

		public bool isDone
		{
			get { return mDone; }
		}

		public string error
		{
			get { return mDone ? mError : null; }
		}

		public byte[] bytes
		{
			get { return mDone ? mBytes : new byte[0]; }
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public void Dispose()
		{
		}
	}
}
