/*
 * Reads a 16-byte file header as four little-endian unsigned 32-bit values: offset, size, an
 * unused field, then the identifier.
 */
using System;
using System.IO;

namespace FFVI.Obb
{
    /// <summary>
    /// Header for stored files.
    /// </summary>
    internal class ObbFileEntryHeader
    {
        public UInt32 Offset;
        public UInt32 Size;
        public UInt32 GUID;

        public static ObbFileEntryHeader Deserialize(BinaryReader reader)
        {
            UInt32 offset = reader.ReadUInt32();
            UInt32 size = reader.ReadUInt32();
            // Read only to advance past the third field.
            reader.ReadUInt32();
            UInt32 guid = reader.ReadUInt32();
            return new ObbFileEntryHeader() { Size = size, Offset = offset, GUID = guid };
        }
    }
}
