/*
 * Round-trips a folder through Program.Main: packs a plain file and a zlib file, extracts with
 * inflation, extracts again keeping the stored bytes, and checks the usage exit code.
 */
using System.IO;
using System.Reflection;
using System.Text;
using FFVI.Extensions;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Xunit;

namespace FFVI.Tests {
	public class ObbTests {
		[Fact]
		public void PacksAndExtractsAFolder() {
			string root = Directory.CreateTempSubdirectory().FullName;
			string input = Path.Combine(root, "in");
			Directory.CreateDirectory(Path.Combine(input, "sub"));
			File.WriteAllText(Path.Combine(input, "plain.txt"), "plain");
			byte[] text = Encoding.ASCII.GetBytes("inflated text");
			var zlib = new MemoryStream();
			using(var deflater = new DeflaterOutputStream(zlib)) {
				deflater.Write(text, 0, text.Length);
			}
			File.WriteAllBytes(Path.Combine(input, "sub", "data.z"), zlib.ToArray());
			string dataDir = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "data");
			Directory.CreateDirectory(dataDir);
			// Only sub/data.z is listed, so extract names it by path, while plain.txt comes out
			// named by its hash in eight hex digits.
			File.WriteAllText(Path.Combine(dataDir, "main.list"), "sub/data.z\n");
			string archive = Path.Combine(root, "a.obb");
			string output = Path.Combine(root, "out");

			Assert.Equal(0, Program.Main(new[] { "pack", input, archive }));
			Assert.Equal(0, Program.Main(new[] { "extract", archive, output }));
			Assert.Equal(text, File.ReadAllBytes(Path.Combine(output, "sub", "data.z")));
			Assert.Equal("plain", File.ReadAllText(Path.Combine(output, "plain.txt".GetHash().ToString("x8"))));

			foreach(ArchiveEntryBase entry in new Obb.Obb(archive).Entries) {
				// With false the stored bytes are kept, so data.z must equal the deflated input
				// exactly.
				entry.SaveTo(Path.Combine(root, "stored"), false);
			}
			Assert.Equal(zlib.ToArray(), File.ReadAllBytes(Path.Combine(root, "stored", "sub", "data.z")));
			Assert.Equal(1, Program.Main(new string[0]));
			// data/ is shared with FilenameListTests, which is why test parallelization is off for
			// the assembly.
			Directory.Delete(dataDir, true);
			Directory.Delete(root, true);
		}
	}
}
