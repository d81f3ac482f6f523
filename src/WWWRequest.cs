/*
 * Subclasses override the hooks, and GetRequestUrl, GetRequestBody and ReadReply wrap them for
 * WWWManager. They turn the BytesBuffer body into bytes, with null meaning no body, and wrap the
 * reply bytes in a BytesBuffer. A verify response error falls through to OnResponseError.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// One HTTP call: WWWManager fetches GetUrl (posting GetBody when there is one), then ReadData on the
// reply and ProcessLogic, or OnResponseError / OnTimeOut.
public class WWWRequest
{
	protected string mSign;
	protected int mReceiveErrorCode;

	protected virtual string GetUrl()
	{
		return null;
	}

	protected virtual BytesBuffer GetBody()
	{
		return null;
	}

	protected virtual void ReadData(BytesBuffer bb)
	{
	}

	public virtual void ProcessLogic()
	{
	}

	public virtual void OnTimeOut()
	{
	}

	public virtual void OnResponseError()
	{
	}

	public virtual void OnVerifyFail(int code)
	{
		UIMsgBox.instance.ShowErrorCodeMessage(code);
	}

	public virtual void OnVerifyResponseError()
	{
		OnResponseError();
	}

	/// <summary>
	/// Gives the lower-case hex MD5 of the UTF-8 text, 32 characters long.
	/// </summary>
	protected string Hash(string text)
	{
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
	}

	protected string ToBase64String(string text)
	{
		// Null becomes empty, and percent-escaping keeps the +, / and = of Base64 intact in a URL.
		return Uri.EscapeDataString(Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty)));
	}

	internal string GetRequestUrl()
	{
		return GetUrl();
	}

	internal byte[] GetRequestBody()
	{
		BytesBuffer body = GetBody();
		return body == null ? null : body.GetBytes();
	}

	internal void ReadReply(byte[] reply)
	{
		ReadData(new BytesBuffer(reply));
	}
}
