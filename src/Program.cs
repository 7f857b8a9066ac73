/*
 * Runs the command line: extract loads an archive and saves each entry under a folder, printing
 * its filename; pack adds every file below a folder, named by relative path, and saves the
 * archive.
 */
using System;
using System.IO;

namespace FFVI {
	public static class Program {
		public static int Main(string[] args) {
			if(args.Length == 3 && args[0] == "extract") {
				Obb.Obb archive = new Obb.Obb(args[1]);
				foreach(ArchiveEntryBase entry in archive.Entries) {
					Console.WriteLine(entry.Filename);
					entry.SaveTo(args[2]);
				}
				return 0;
			}
			if(args.Length == 3 && args[0] == "pack") {
				Obb.Obb archive = new Obb.Obb();
				foreach(string path in Directory.GetFiles(args[1], "*", SearchOption.AllDirectories)) {
					archive.Entries.Add(new Obb.ObbEntryFile(archive, path, Path.GetRelativePath(args[1], path)));
				}
				archive.Save(args[2]);
				return 0;
			}
			// Any other verb or argument count returns 1.
			Console.WriteLine("usage: extract ARCHIVE FOLDER | pack FOLDER ARCHIVE");
			return 1;
		}
	}
}
