using System;
using System.IO;
using Xunit;

namespace delete_tag_utf8_bom
{
    public class ProgramTests
    {
        // Lance le programme comme un utilisateur et renvoie ce qu'il affiche
        static string runProgram(params string[] args)
        {
            TextWriter oOut = Console.Out;
            StringWriter oWriter = new StringWriter();
            Console.SetOut(oWriter);
            try { Program.Main(args); }
            finally { Console.SetOut(oOut); }
            return oWriter.ToString();
        }

        static string newFolder()
        {
            string sFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        static string writeFile(string sFile, params byte[] arrBytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllBytes(sFile, arrBytes);
            return sFile;
        }

        [Fact]
        public void deleteTagInFolderAndSubFolders()
        {
            string sFolder = newFolder();
            string sTop = writeFile(Path.Combine(sFolder, "a.txt"), 239, 187, 191, 65, 66);
            string sSub = writeFile(Path.Combine(sFolder, "sous", "b.txt"), 239, 187, 191, 239, 187, 191, 67);
            // Un fichier en lecture seule ne doit pas arrêter le parcours
            File.SetAttributes(writeFile(Path.Combine(sFolder, "lecture.txt"), 66), FileAttributes.ReadOnly);

            string sOutput = runProgram(sFolder);

            Assert.Equal(new byte[] { 65, 66 }, File.ReadAllBytes(sTop));
            Assert.Equal(new byte[] { 239, 187, 191, 67 }, File.ReadAllBytes(sSub));
            Assert.Contains("delete tag in : " + sTop, sOutput);
            Assert.Contains("delete tag in : " + sSub, sOutput);
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void keepFilesWithoutTagShortOrInSvn()
        {
            string sFolder = newFolder();
            string sPlain = writeFile(Path.Combine(sFolder, "sans.txt"), 65, 187, 191, 66);
            string sShort = writeFile(Path.Combine(sFolder, "court.txt"), 239, 187);
            string sSvn = writeFile(Path.Combine(sFolder, ".svn", "c.txt"), 239, 187, 191, 68);

            string sOutput = runProgram(sFolder);

            Assert.Equal(new byte[] { 65, 187, 191, 66 }, File.ReadAllBytes(sPlain));
            Assert.Equal(new byte[] { 239, 187 }, File.ReadAllBytes(sShort));
            Assert.Equal(new byte[] { 239, 187, 191, 68 }, File.ReadAllBytes(sSvn));
            Assert.DoesNotContain("delete tag in", sOutput);
            Directory.Delete(sFolder, true);
        }

        [Fact]
        public void printMessageWhenPathMissingOrInvalid()
        {
            Assert.Equal("Spécifier le chemin du dossier à scanner !!" + Environment.NewLine, runProgram());
            string sMissing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal("Le chemin spécifié n'est pas valide !!" + Environment.NewLine, runProgram(sMissing));
        }
    }
}
