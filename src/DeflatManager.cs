/*
 * Compresses and decompresses whole files as Deflate data by copying them through a byte buffer.
 * Both methods do nothing when the source file is missing and replace any existing destination,
 * because File.Create truncates it. Decompression is a protected instance method, so only this
 * class or a subclass can call it.
 */
using System.IO;
using System.IO.Compression;

namespace LanriRex
{
    public class DeflatManager
    {        
        public static void CompressFile(string sourceFileName, string destinationFileName)
        {
            if (File.Exists(sourceFileName))
            {
                // Disposing the Deflate stream first flushes its last compressed bytes into
                // writeStream before the file closes.
                using (FileStream readStream = File.OpenRead(sourceFileName))
                using (FileStream writeStream = File.Create(destinationFileName))
                using (DeflateStream myDeflateStream = new DeflateStream(writeStream, CompressionMode.Compress))
                {
                    // The buffer is sized to the whole source, so one Read usually suffices; the
                    // loop still copies shorter reads until Read returns 0.
                    byte[] buffer = new byte[readStream.Length];
                    int count = 0;
                    while ((count = readStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        myDeflateStream.Write(buffer, 0, count);
                    }
                    buffer = null;
                }
            }
        }
        protected void DecompressFile(string sourceFileName, string destinationFileName) 
        {
            if (File.Exists(sourceFileName))
            {
                using (FileStream readStream = File.OpenRead(sourceFileName))
                using (FileStream writeStream = File.Create(destinationFileName))
                using (DeflateStream myDeflateStream = new DeflateStream(readStream, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[readStream.Length];
                    int count = 0;
                    while ((count = myDeflateStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        writeStream.Write(buffer, 0, count);
                    }
                    buffer = null;
                }
            }
        }
    }
}
