using System;
using System.Text;

// Little-endian numbers; strings are UTF-8 after a length prefix (short for *ShortLength, int otherwise); a nested buffer is an int length then its bytes.
public class BytesBuffer
{
	private byte[] mBuffer;
	private int mLength;
	private int mReadPos;

	public BytesBuffer()
		: this(16)
	{
	}

	public BytesBuffer(int size)
	{
		// Keeping at least one byte lets the doubling in Write grow from a zero size request.
		mBuffer = new byte[Math.Max(size, 1)];
	}

	public BytesBuffer(byte[] data)
	{
		// The array is used in place, not copied, and later writes append after its end.
		mBuffer = data;
		mLength = data.Length;
	}

	/// <summary>
	/// The copy holds only the written bytes, not the spare capacity.
	/// </summary>
	public byte[] GetBytes()
	{
		byte[] bytes = new byte[mLength];
		Array.Copy(mBuffer, bytes, mLength);
		return bytes;
	}

	private void Write(byte[] bytes)
	{
		if (mLength + bytes.Length > mBuffer.Length)
		{
			// The buffer doubles, or grows to the exact need when that is larger. For example, 16
			// bytes with 10 used plus 30 more gives 40, not 32.
			Array.Resize(ref mBuffer, Math.Max(mBuffer.Length * 2, mLength + bytes.Length));
		}
		Array.Copy(bytes, 0, mBuffer, mLength, bytes.Length);
		mLength += bytes.Length;
	}

	private byte[] Read(int count)
	{
		// A read past the end throws and leaves the read position where it was.
		if (mReadPos + count > mLength)
		{
			throw new IndexOutOfRangeException("BytesBuffer: read past the end");
		}
		byte[] bytes = new byte[count];
		Array.Copy(mBuffer, mReadPos, bytes, 0, count);
		mReadPos += count;
		return bytes;
	}

	private static byte[] LittleEndian(byte[] bytes)
	{
		// Reversing on big-endian machines keeps the stored bytes little-endian everywhere.
		if (!BitConverter.IsLittleEndian)
		{
			Array.Reverse(bytes);
		}
		return bytes;
	}

	public void AddByte(byte value)
	{
		Write(new byte[] { value });
	}

	public void AddBool(bool value)
	{
		AddByte(value ? (byte)1 : (byte)0);
	}

	public void AddShort(short value)
	{
		Write(LittleEndian(BitConverter.GetBytes(value)));
	}

	public void AddInt(int value)
	{
		Write(LittleEndian(BitConverter.GetBytes(value)));
	}

	public void AddLong(long value)
	{
		Write(LittleEndian(BitConverter.GetBytes(value)));
	}

	public void AddString(string value)
	{
		// Null is written as empty, so it reads back as "" rather than null.
		byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
		AddInt(bytes.Length);
		Write(bytes);
	}

	public void AddStringShortLength(string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
		// The length is read back as ushort, so strings of up to 65535 UTF-8 bytes round-trip.
		AddShort((short)bytes.Length);
		Write(bytes);
	}

	public void AddBytesBuffer(BytesBuffer value)
	{
		byte[] bytes = value.GetBytes();
		AddInt(bytes.Length);
		Write(bytes);
	}

	public byte ReadByte()
	{
		return Read(1)[0];
	}

	public bool ReadBool()
	{
		return ReadByte() != 0;
	}

	public short ReadShort()
	{
		return BitConverter.ToInt16(LittleEndian(Read(2)), 0);
	}

	public int ReadInt()
	{
		return BitConverter.ToInt32(LittleEndian(Read(4)), 0);
	}

	public long ReadLong()
	{
		return BitConverter.ToInt64(LittleEndian(Read(8)), 0);
	}

	public string ReadString()
	{
		return Encoding.UTF8.GetString(Read(ReadInt()));
	}

	public string ReadStringShortLength()
	{
		return Encoding.UTF8.GetString(Read((ushort)ReadShort()));
	}

	public BytesBuffer ReadBytesBuffer()
	{
		return new BytesBuffer(Read(ReadInt()));
	}
}
