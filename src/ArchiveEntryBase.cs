namespace FFVI {
	/// <summary>
	/// Describes a file in an archive.
	/// </summary>
	public abstract class ArchiveEntryBase {
		string filename;

		public ArchiveEntryBase(ArchiveBase parentArchive, string sourceFilePath, string name, long offset, long sizeInArchive) {
			ParentArchive = parentArchive;
			SourceFilePath = sourceFilePath;
			Name = name;
			Offset = offset;
			SizeInArchive = sizeInArchive;
		}

		public ArchiveBase ParentArchive { get; }
		public string SourceFilePath { get; }
		public string Name { get; }
		public long Offset { get; }
		public long SizeInArchive { get; }

		/// <summary>
		/// The entry's path inside the archive and under the folder it is saved into; the name
		/// unless it is set.
		/// </summary>
		public string Filename {
			get { return filename ?? Name; }
			set { filename = value; }
		}

		public abstract void SaveTo(string directoryPath, bool decompress = true);
	}
}
