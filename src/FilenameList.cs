/*
 * Builds a lookup from GetHash values to file names, reading one name per line. It uses
 * data/main.list beside the entry assembly, or the embedded resource FFVI.main.list when that
 * folder or file is absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FFVI.Extensions;

namespace FFVI {
	public static class FilenameList {
		const string FileListDir = "data";
		const string FileListFile = "main.list";


		public static Dictionary<uint, string> ReadFilenamesList() {
			Dictionary<uint, string> returnDictionary = new Dictionary<uint, string>();

			var executable = System.Reflection.Assembly.GetEntryAssembly().Location;
			var executablePath = System.IO.Path.GetDirectoryName(executable);
			// With no directory, the method returns an empty dictionary without trying the
			// embedded resource.
			if(executablePath == null) {
				return returnDictionary;
			}

			string dataDir = System.IO.Path.Combine(executablePath, FileListDir);

			bool load_internal_resource = false;
			if(!Directory.Exists(dataDir)) {
				load_internal_resource = true;
			}

			string mainList = System.IO.Path.Combine(dataDir, FileListFile);
			if(!System.IO.File.Exists(mainList)) {
				load_internal_resource = true;
			}

			System.IO.StreamReader reader = null;
			if(!load_internal_resource) {
				reader = new StreamReader(mainList);
				
			}
			else {
				var resourceName = "FFVI." + FileListFile;
				var stream = System.Reflection.Assembly.GetExecutingAssembly()
				.GetManifestResourceStream(resourceName);
				reader = new StreamReader(stream);
			}
			
			// The using block disposes whichever reader was opened, including the one over the
			// resource stream.
			using(reader) {
				while(!reader.EndOfStream) {
					string listElem = reader.ReadLine();
					uint hash = listElem.GetHash();
					// Two different names with the same hash throw, while a repeated identical
					// line just overwrites itself. Empty lines hash to 0.
					if(returnDictionary.ContainsKey(hash) && returnDictionary[hash] != listElem) {
						throw new Exception("Duplicate entry in .list file \"" + mainList + "\"");
					}
					returnDictionary[hash] = listElem;
				}
			}
			return returnDictionary;
		}
	}
}
