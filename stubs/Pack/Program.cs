// Packer for the stand-in install (see ../README.md). It turns the readable sources into the
// suite's on-disk format, using the project's own EncDecManager and GZipManager:
//   *.bib.xml, *.idx.xml (and .pbib/.pidx) -> *.bibz, *.idxz: XML, obfuscated as ONE string
//       (line breaks included, as CRLF), since IOManger._LoadXmlFile deobfuscates the whole file;
//   *.ftr.html (and .pftr)                 -> *.ftrz: each line obfuscated on its own, lines joined
//       by clear CRLF, since the readers use StreamReader.ReadLine and deobfuscate each line.
// The text is written as UTF-8 without BOM, then gzipped. Other files are ignored.
// Usage: mono Pack.exe <sourceDir> <installDir>    e.g. mono Pack.exe ../source ../install
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace LanriRex.Pack
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Pack.exe <sourceDir> <installDir>");
                return 2;
            }
            string source = Path.GetFullPath(args[0]).TrimEnd('/', '\\');
            string install = Path.GetFullPath(args[1]);
            int count = 0;
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                string packedName = Path.GetFileNameWithoutExtension(file);          // "TT_Sa.ftr"
                string kind = Path.GetExtension(packedName).ToLowerInvariant();     // ".ftr"
                bool text = kind == ".ftr" || kind == ".pftr";
                bool xml = kind == ".bib" || kind == ".pbib" || kind == ".idx" || kind == ".pidx";
                if (!text && !xml)
                    continue;

                string relativeDir = Path.GetDirectoryName(file).Substring(source.Length).TrimStart('/', '\\');
                string outDir = Path.Combine(install, relativeDir);
                string outFile = Path.Combine(outDir, packedName + "z");
                Directory.CreateDirectory(outDir);

                string[] lines = File.ReadAllText(file, Encoding.UTF8).Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                string packed = text
                    ? string.Concat(lines.Select(line => EncDecManager.ObfuscateSISO(line) + "\r\n"))
                    : EncDecManager.ObfuscateSISO(string.Join("\r\n", lines) + "\r\n");

                string plainFile = outFile + ".tmp";
                File.WriteAllText(plainFile, packed, new UTF8Encoding(false));
                if (File.Exists(outFile))
                    File.Delete(outFile);   // GZipManager never overwrites
                GZipManager.CompressFile(plainFile, outFile);
                File.Delete(plainFile);

                Console.WriteLine(Path.Combine(relativeDir, packedName + "z"));
                count++;
            }
            Console.WriteLine(count + " file(s) packed into " + install);
            return count > 0 ? 0 : 1;
        }
    }
}
