// Stand-in for Zipper.exe, the extractor that ships beside BelsaTec.exe:
// "Zipper.exe extract <zip> <folder>" extracts the zip into the folder, overwriting files that
// exist. Exit code 0 on success, 1 on failure.
using System;
using System.IO;
using System.IO.Compression;

namespace Zipper
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3 || args[0] != "extract")
            {
                Console.Error.WriteLine("uso: Zipper.exe extract <arquivo.zip> <pasta>");
                return 1;
            }
            try
            {
                using (var zip = ZipFile.OpenRead(args[1]))
                {
                    foreach (var entrada in zip.Entries)
                    {
                        var destino = Path.GetFullPath(Path.Combine(args[2], entrada.FullName));
                        if (entrada.FullName.EndsWith("/"))
                        {
                            Directory.CreateDirectory(destino);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(destino));
                        entrada.ExtractToFile(destino, true);
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
