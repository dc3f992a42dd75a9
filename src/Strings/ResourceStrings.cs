/*
 * Provides fixed text values stored as one encoded byte block and decoded on first use. The static
 * constructor decodes every byte in place once. Each accessor then turns its own slice into a
 * UTF-8 string and caches it in a slot, so later calls skip decoding.
 */
using System.Text;

namespace Strings
{
    internal class ResourceStrings
    {
        internal static byte[] EncodedBytes;
        internal static string[] CachedStrings;

        /// <summary>
        /// Decodes length bytes starting at offset as UTF-8 and stores the result in CachedStrings
        /// at index.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        public static string ManifestTypeKey()
        {
            return CachedStrings[0] ?? Decode(0, 0, 15);
        }

        public static string ManifestTypeValue()
        {
            // The slices are laid out back to back: this one covers the 6 bytes from offset 15,
            // right after the 15 bytes used by ManifestTypeKey.
            return CachedStrings[1] ?? Decode(1, 15, 6);
        }

        public static string LibraryKey()
        {
            return CachedStrings[2] ?? Decode(2, 21, 17);
        }

        public static string ExportsKey()
        {
            return CachedStrings[3] ?? Decode(3, 38, 3);
        }

        public static string NullCallbackMessage()
        {
            return CachedStrings[4] ?? Decode(4, 41, 23);
        }

        public static string StartupActionsSectionName()
        {
            return CachedStrings[5] ?? Decode(5, 64, 14);
        }

        public static string StartupServicesSectionName()
        {
            // Last slice: offset 78 plus length 15 reaches byte 93.
            return CachedStrings[6] ?? Decode(6, 78, 15);
        }

        static ResourceStrings()
        {
            CachedStrings = new string[7];
            EncodedBytes = new byte[] { 231, 202, 198, 192, 200, 202, 223, 217, 244, 198, 210, 210, 207, 200, 202, 225, 233, 211, 217, 203, 206, 243, 213, 223, 192, 210, 194, 200, 230, 197, 219, 197, 239, 249, 252, 224, 235, 252, 205, 253, 235, 236, 238, 199, 239, 233, 247, 237, 255, 255, 184, 250, 255, 241, 187, 233, 178, 241, 245, 177, 248, 226, 248, 249, 185, 159, 137, 155, 154, 154, 156, 172, 129, 151, 137, 142, 136, 148, 183, 145, 155, 137, 140, 140, 142, 172, 153, 143, 132, 154, 147, 148, 133 };
            // XORs each byte with its own index and with 170, so the same stored value decodes
            // differently at different positions. This must finish before any Decode call.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
