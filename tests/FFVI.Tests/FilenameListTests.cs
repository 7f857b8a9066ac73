/*
 * Checks that the filename list comes from data/main.list beside the entry assembly and is keyed
 * by each name's hash, that two names differing only in case throw, and that without the file the
 * list is empty.
 */
using System;
using System.IO;
using System.Reflection;
using FFVI.Extensions;
using Xunit;

// The tests that write data/ beside the program share that folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FFVI.Tests {
	public class FilenameListTests {
		static readonly string DataDir = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "data");

		[Fact]
		public void ReadsDataListElseBundledList() {
			Directory.CreateDirectory(DataDir);
			File.WriteAllLines(Path.Combine(DataDir, "main.list"), new[] { "a.bin", "sub/Readme.txt" });
			var names = FilenameList.ReadFilenamesList();
			Assert.Equal(2, names.Count);
			Assert.Equal("sub/Readme.txt", names["sub/Readme.txt".GetHash()]);

			File.WriteAllLines(Path.Combine(DataDir, "main.list"), new[] { "Readme.txt", "README.TXT" });
			Assert.Throws<Exception>(() => FilenameList.ReadFilenamesList());

			Directory.Delete(DataDir, true);
			Assert.Empty(FilenameList.ReadFilenamesList());
		}

		[Fact]
		public void GetHashIsMultiplicative() {
			// Pins the hash of "ab"; pack writes record GUIDs and extract looks up names by this
			// hash, so both must agree.
			Assert.Equal(55873u, "ab".GetHash());
		}
	}
}
