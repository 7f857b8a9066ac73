using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using FFVI.Extensions;

namespace FFVI.Obb
{
    /// <summary>
    /// An OBB archive: a little-endian UInt32 count of entries, then that many entry records,
    /// then the entries' data at their offsets from the start of the file.
    /// </summary>
    public class Obb : ArchiveBase
    {
        /// <summary>
        /// Initialises a new, empty archive.
        /// </summary>
        public Obb()
        {

        }

        /// <summary>
        /// Opens an archive file, naming each entry from the filename list by its GUID, or by the
        /// GUID in hex where the list lacks it.
        /// </summary>
        /// <param name="archivePath">Path to the archive file</param>
        public Obb(string archivePath)
        {
            Dictionary<uint, string> names = FilenameList.ReadFilenamesList();
            using (BinaryReader reader = new BinaryReader(File.OpenRead(archivePath)))
            {
                uint count = reader.ReadUInt32();
                for (uint i = 0; i < count; i++)
                {
                    ObbFileEntryHeader header = ObbFileEntryHeader.Deserialize(reader);
                    string name;
                    if (!names.TryGetValue(header.GUID, out name))
                    {
                        name = header.GUID.ToString("x8");
                    }
                    Entries.Add(new ObbEntry(this, archivePath, name, header.Offset, header.Size));
                }
            }
        }

        /// <summary>
        /// Writes the contents of an entry to directoryPath joined with its Filename, making the
        /// folders.
        /// </summary>
        /// <param name="entry">The entry</param>
        /// <param name="directoryPath">Directory path</param>
        /// <param name="overwrite">True to replace an existing file</param>
        /// <param name="decompress">True to inflate the contents where they are a zlib stream</param>
        public void SaveEntry(ObbEntry entry, string directoryPath, bool overwrite, bool decompress)
        {
            byte[] data = ReadEntry(entry);
            if (decompress)
            {
                try
                {
                    using (InflaterInputStream zlib = new InflaterInputStream(new MemoryStream(data)))
                    using (MemoryStream inflated = new MemoryStream())
                    {
                        zlib.CopyTo(inflated);
                        data = inflated.ToArray();
                    }
                }
                catch (SharpZipBaseException)
                {
                    // Not a zlib stream: the stored bytes are kept.
                }
            }
            string path = Path.Combine(directoryPath, entry.Filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (overwrite || !File.Exists(path))
            {
                File.WriteAllBytes(path, data);
            }
        }

        /// <summary>
        /// Writes the entries to an archive file; each record's GUID is the hash of the entry's
        /// Filename.
        /// </summary>
        /// <param name="archivePath">Path to the archive file</param>
        public void Save(string archivePath)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(archivePath)))
            {
                writer.Write((uint)Entries.Count);
                long offset = 4 + 16 * Entries.Count;
                foreach (ArchiveEntryBase entry in Entries)
                {
                    writer.Write((uint)offset);
                    writer.Write((uint)entry.SizeInArchive);
                    writer.Write(0u);
                    writer.Write(entry.Filename.GetHash());
                    offset += entry.SizeInArchive;
                }
                foreach (ArchiveEntryBase entry in Entries)
                {
                    writer.Write(ReadEntry(entry));
                }
            }
        }

        private static byte[] ReadEntry(ArchiveEntryBase entry)
        {
            byte[] data = new byte[entry.SizeInArchive];
            using (FileStream stream = File.OpenRead(entry.SourceFilePath))
            {
                stream.Position = entry.Offset;
                stream.ReadExactly(data, 0, data.Length);
            }
            return data;
        }
    }
}
