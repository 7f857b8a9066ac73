/*
 * Binary-format helpers: the StreamReader and StreamWriter extensions move raw bytes through
 * BaseStream and use ByteExtensions to turn four bytes into a uint and back. ByteExtensions also
 * formats bytes as hex, and StringExtensions hashes lowercased strings into uint keys.
 */
using System;
using System.IO;
using System.Text;

namespace FFVI.Extensions {
	public static class StreamReaderExtensions {
		public static uint Read4BytesUInt32(this StreamReader r) {
			return r.ReadBytes(4).ConvertToValue4bytesHex();
		}

		private static byte[] ReadBytes(this StreamReader r, int amount) {
			byte[] buffer = new byte[amount];
			// Throws rather than return a short buffer when this single Read call yields fewer
			// than amount bytes.
			if(r.BaseStream.Read(buffer, 0, amount) < amount) {
				throw new Exception("Not able to read " + amount + " bytes");
			}
			return buffer;
		}

		public static byte[] ReadBytesUntilFlag(this StreamReader r, byte flag) {
			MemoryStream ms = new MemoryStream();
			int next = r.BaseStream.ReadByte();
			// ReadByte returns -1 at end of stream, so the loop also stops there when no flag is
			// found.
			while(next != flag && next >= 0) {
				ms.WriteByte((byte)next);
				next = r.BaseStream.ReadByte();
			}
			if(next == flag) {
				// Steps back so the flag byte is the next byte read; for stream 41 42 00 with flag
				// 0 the result is {41, 42} and the position rests on 00.
				r.BaseStream.Position -= 1;
			}
			byte[] b = ms.ToArray();
			ms.Close();
			return b;
		}
	}

	public static class StreamWriterExtensions {
		public static void Write4BytesUInt32(this StreamWriter w, uint value) {
			w.WriteBytes(value.ExtendByte4());
		}

		private static void WriteBytes(this StreamWriter w, byte[] bytes) {
			w.BaseStream.Write(bytes, 0, bytes.Length);
		}
	}

	public static class ByteExtensions {
		/// <summary>
		/// Each byte becomes two lowercase hex digits plus a trailing space, so {0x0A, 0xFF} gives
		/// "0a ff ".
		/// </summary>
		public static string ToHexString(this byte[] array) {
			StringBuilder sb = new StringBuilder(array.Length * 3);
			foreach(byte b in array) {
				sb.Append(b.ToHexString());
				sb.Append(' ');
			}
			return sb.ToString();
		}

		public static string Convert2Str(this byte[] array) {
			return BitConverter.ToString(array);
		}

		public static byte[] ExtendByte4(this uint value) {
			// Values of 0xFFFFFF and above come back in BitConverter's machine order reversed, as
			// ConvertToValue4bytesHex reads them; smaller ones big-endian.
			if(value >= 0xFFFFFF) {
				byte[] bytes = BitConverter.GetBytes(value);
				Array.Reverse(bytes);
				return bytes;
			}
			// Big-endian layout: 0x1234 becomes 00 00 12 34.
			byte[] values = new byte[] { 0x00, 0x00, 0x00, 0x00 };
			uint m = 0xFF;
			values[0] = (byte)(((value >> 24) & m));
			values[1] = (byte)(((value >> 16) & m));
			values[2] = (byte)(((value >> 8) & m));
			values[3] = (byte)(value & m);
			return values;
		}

		public static string ToHexString(this byte b) {
			return string.Format("{0:x}", b).PadLeft(2, '0');
		}

		public static uint ConvertToValue4bytesHex(this byte[] bytes) {
			uint value = BitConverter.ToUInt32(bytes, 0);
			// Swaps all four bytes of the machine-order value, so on a little-endian machine the
			// bytes 12 34 56 78 give 0x12345678.
			value = (value & 0xFF) << 24 | (value & 0xFF00) << 8 | (value & 0xFF0000) >> 8 | (value & 0xFF000000) >> 24;
			return value;
		}

		public static uint ConvertToValue4bytes(this byte[] bytes) {
			return BitConverter.ToUInt32(bytes, 0);
		}
	}

	public static partial class StringExtensions {
		public static uint GetHash(this string value) {
			if(string.IsNullOrEmpty(value)) {
				return 0;
			}
			uint hash = 0;
			value = value.ToLower();
			int length = value.Length;
			for(int i = 0; i < length; i++) {
				// Multiplies by 575 and adds the char code, so "ab" gives 97*575+98 = 55873.
				hash = (hash * 0x23F) + value[i];
			}
			return hash;
		}
	}
}
