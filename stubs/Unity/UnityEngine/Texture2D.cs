// Stands in for UnityEngine.Texture2D: keeps the encoded image it was given; pixels are not decoded.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		private static readonly byte[] PNG_SIGNATURE = { 137, 80, 78, 71, 13, 10, 26, 10 };

		private byte[] mImage;

		/// <summary>
		/// The format and mipmap arguments are ignored here, while Unity uses them.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = width;
			mHeight = height;
		}

		/// <summary>
		/// Unity decodes the image and returns false for data it cannot load. This stub decodes
		/// nothing, always returns true, and sets the size only for data that begins with
		/// PNG_SIGNATURE.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			mImage = data;
			if (data.Length >= 24 && data.AsSpan(0, 8).SequenceEqual(PNG_SIGNATURE))
			{
				mWidth = ReadInt(data, 16);
				mHeight = ReadInt(data, 20);
			}
			return true;
		}

		/// <summary>
		/// Returns the bytes given to LoadImage as they are, while Unity encodes the texture's
		/// pixels.
		/// </summary>
		public byte[] EncodeToPNG()
		{
			if (mImage != null)
			{
				return mImage;
			}
			return BlankPng(mWidth, mHeight);
		}

		private static int ReadInt(byte[] data, int offset)
		{
			return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
		}

		private static byte[] BlankPng(int width, int height)
		{
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 4];
				for (int y = 0; y < height; y++)
				{
					zlib.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(PNG_SIGNATURE, 0, PNG_SIGNATURE.Length);
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", pixels.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void WriteChunk(MemoryStream png, string type, byte[] data)
		{
			byte[] field = new byte[4];
			WriteInt(field, 0, data.Length);
			png.Write(field, 0, 4);
			byte[] typed = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, typed, 0);
			Array.Copy(data, 0, typed, 4, data.Length);
			png.Write(typed, 0, typed.Length);
			WriteInt(field, 0, (int)Crc32(typed));
			png.Write(field, 0, 4);
		}

		private static void WriteInt(byte[] data, int offset, int value)
		{
			data[offset] = (byte)(value >> 24);
			data[offset + 1] = (byte)(value >> 16);
			data[offset + 2] = (byte)(value >> 8);
			data[offset + 3] = (byte)value;
		}

		private static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			return ~crc;
		}
	}
}
