using System.IO;
using System.IO.Compression;

namespace GZipLib
{
    /// <summary>
    /// Unpacks the gzip-compressed firmware files the update service sends.
    /// </summary>
    public class GZipLibrary
    {
        /// <summary>
        /// Returns the plain bytes of a gzip stream (RFC 1952). Data that is not gzip throws
        /// InvalidDataException.
        /// </summary>
        public byte[] Decompress(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream plain = new MemoryStream())
            {
                zip.CopyTo(plain);
                return plain.ToArray();
            }
        }
    }
}

namespace OptiStore.ExceptionManager
{
    // MainForm_AutomaticFirmwareUpdate.cs imports this namespace; nothing from it is used.
    internal static class ExceptionManagerNamespace
    {
    }
}
