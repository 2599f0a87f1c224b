using System;
using System.IO;

namespace delete_tag_utf8_bom
{
    class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Spécifier le chemin du dossier à scanner !!");
                return;
            }

            if (!Directory.Exists(args[0]))
            {
                Console.WriteLine("Le chemin spécifié n'est pas valide !!");
                return;
            }

            Console.Write("Suppression des tags UTF-8 BOM eb cours...");
            // Scan folder
            DirectoryInfo oDirectory = new DirectoryInfo(args[0]);
            scanUtf8Bom oScan = new scanUtf8Bom();
            oScan.scanFolder(oDirectory);
        }
    }
}
