/*
 * Entry backed by a whole standalone file: offset zero, size taken from the source file's length
 * on disk.
 */
using System.IO;

namespace FFVI.Obb
{
    public class ObbEntryFile : ObbEntry
    {
        public ObbEntryFile(ArchiveBase parentArchive, string sourceFilePath, string filename)
            : base(parentArchive, sourceFilePath, Path.GetFileName(filename), 0, new FileInfo(sourceFilePath).Length)
        {
            Filename = filename;
        }
    }
}
