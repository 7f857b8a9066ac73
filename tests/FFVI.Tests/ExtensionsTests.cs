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
				Assert.Equal(1u, reader.Read4BytesUInt32());
			}
		}
	}
}
