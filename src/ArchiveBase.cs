using System.Collections.Generic;

namespace FFVI {
	/// <summary>
	/// An archive that owns a list of entries.
	/// </summary>
	public abstract class ArchiveBase {
		public List<ArchiveEntryBase> Entries { get; } = new List<ArchiveEntryBase>();
	}
}
