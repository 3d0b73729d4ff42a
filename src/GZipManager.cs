/*
 * Compresses and decompresses whole files in GZip format by streaming the source through a buffer
 * into the destination. Both methods act only when the source exists and the destination does not,
 * so an existing output file is never overwritten; otherwise they do nothing.
 */
using System.IO;
using System.IO.Compression;

namespace LanriRex
{
    class GZipManager
    {      
        public static void CompressFile(string sourceFileName, string destinationFileName)
        {
            if (File.Exists(sourceFileName) && !File.Exists(destinationFileName))
            {
                // Disposing the GZip stream first writes its final data into writeStream before
                // the file is closed.
                using (FileStream readStream = File.OpenRead(sourceFileName))
                using (FileStream writeStream = File.Create(destinationFileName))
                using (GZipStream myGZipStream = new GZipStream(writeStream, CompressionMode.Compress))
                {
                    byte[] buffer = new byte[readStream.Length];
                    int count = 0;
                    while ((count = readStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        myGZipStream.Write(buffer, 0, count);
                    }
                    buffer = null;
                }
            }
        }
        public static void DecompressFile(string sourceFileName, string destinationFileName) 
        {
            if (File.Exists(sourceFileName) && !File.Exists(destinationFileName))
            {
                using (FileStream readStream = File.OpenRead(sourceFileName))
                using (FileStream writeStream = File.Create(destinationFileName))
                using (GZipStream myGZipStream = new GZipStream(readStream, CompressionMode.Decompress))
                {
                    // The buffer takes the compressed file's size; decompressed data longer than
                    // that is copied over several passes of the loop.
                    byte[] buffer = new byte[readStream.Length];
                    int count = 0;
                    while ((count = myGZipStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        writeStream.Write(buffer, 0, count);
                    }
                    buffer = null;
                }
            }
        }
    }
}
