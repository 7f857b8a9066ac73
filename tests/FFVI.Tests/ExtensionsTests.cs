/*
 * Checks the reader and writer extensions: reading bytes up to a flag byte, and writing then
 * reading back 4-byte unsigned integers.
 */
using System.IO;
using FFVI.Extensions;
using Xunit;

namespace FFVI.Tests {
	public class ExtensionsTests {
		[Fact]
		public void ReadBytesUntilFlagLeavesTheFlag() {
			byte[] bytes = { 0x61, 0x62, 0x00, 0x00, 0x00, 0x01, 0x09, 0x09, 0x09 };
			using(var reader = new StreamReader(new MemoryStream(bytes))) {
				Assert.Equal(new byte[] { 0x61, 0x62 }, reader.ReadBytesUntilFlag(0));
				// The first zero must stay unread, so the next four bytes are 00 00 00 01, which
				// read as 1 only in big-endian order.
				Assert.Equal(1u, reader.Read4BytesUInt32());
			}
		}

		[Fact]
		public void Write4BytesUInt32ReadsBack() {
			MemoryStream ms = new MemoryStream();
			using(var writer = new StreamWriter(ms, leaveOpen: true)) {
				writer.Write4BytesUInt32(0x12345678);
				writer.Write4BytesUInt32(0x102);
			}
			ms.Position = 0;
			using(var reader = new StreamReader(ms)) {
				Assert.Equal(0x12345678u, reader.Read4BytesUInt32());
				Assert.Equal(0x102u, reader.Read4BytesUInt32());
			}
		}
	}
}
