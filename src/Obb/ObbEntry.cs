using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib;

namespace FFVI.Obb
{
    /// <summary>
    /// Describes a file in an OBB archive.
    /// </summary>
    public class ObbEntry : ArchiveEntryBase
    {
        /// <summary>
        /// Initialises a new instance of the entry.
        /// </summary>
        /// <param name="parentArchive">An instance of the parent archive owner of this entry, which could be null</param>
        /// <param name="sourceFilePath">Path to the source file containing this entry</param>
        /// <param name="name">Name</param>
        /// <param name="offset">Offset in bytes from the start of the archive</param>
        /// <param name="sizeInArchive">Size in bytes within the archive</param>
        public ObbEntry(ArchiveBase parentArchive, string sourceFilePath, string name, long offset, long sizeInArchive)
            : base(parentArchive, sourceFilePath, name, offset, sizeInArchive)
        {

        }

        /// <summary>
        /// Writes the decrypted/decompressed contents of this entry to a directory. Any 
        /// directories or case-insensitive file name clashes will be overwritten.
        /// </summary>
        /// <param name="directoryPath">Directory path</param>
        /// <param name="decompress">True to attempt to decompress the contents of the entry, if they happen to be compressed</param>
        public override void SaveTo(string directoryPath, bool decompress = true)
        {
            (ParentArchive as Obb ?? new Obb()).SaveEntry(this, directoryPath, true, decompress);
        }
    }
}
