using System;
using System.IO;
using System.Text;

namespace Privevex.Noah.UI
{
    /// <summary>
    /// The library's string table: each string is kept as a two-byte length and its UTF-16 code units, and found by its offset
    /// </summary>
    internal static class ResourceStrings
    {
        // The sort arrows' path data: ascending at offset 0, descending at offset 44
        private static readonly string[] _strings = { "M 0,4 L 3.5,0 L 7,4 Z", "M 0,0 L 3.5,4 L 7,0 Z" };

        /// <summary>
        /// Stays null until Initialize runs, and GetString needs it built.
        /// </summary>
        private static byte[] _table;

        public static void Initialize()
        {
            if (_table != null) { return; }

            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode))
            {
                foreach (string s in _strings)
                {
                    // The first string's 21 characters take 2 + 42 bytes, which puts the second at
                    // offset 44; changing a string moves the offsets SortAdorner reads.
                    writer.Write((ushort)s.Length);
                    writer.Write(s.ToCharArray());
                }
                writer.Flush();
                _table = stream.ToArray();
            }
        }

        /// <summary>
        /// The string that starts at offset
        /// </summary>
        public static string GetString(int offset)
        {
            int length = BitConverter.ToUInt16(_table, offset);
            return Encoding.Unicode.GetString(_table, offset + 2, length * 2);
        }
    }
}
