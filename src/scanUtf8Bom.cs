using System;
using System.IO;

namespace delete_tag_utf8_bom
{
    class scanUtf8Bom
    {

        public void scanFolder(DirectoryInfo oDirectory)
        {
            // Récupérer les fichiers
            foreach (FileInfo oFileInfo in oDirectory.GetFiles())
            {
                if (fileIsBOM(oFileInfo.FullName))
                {
                    deleteTagBom(oFileInfo.FullName);
                }
            }
            // Parcour les dossiers
            foreach (DirectoryInfo oSubDirectory in oDirectory.GetDirectories())
            {
                // Eliminer les dossiers .svn
                if (oSubDirectory.Name != ".svn")
                {
                    scanFolder(oSubDirectory);
                }
            }
        }

        public bool fileIsBOM(string sFile)
        {
            byte[] arrBytes1 = new byte[3];
            byte[] arrBytes2 = new byte[3];
            arrBytes2[0] = 239;
            arrBytes2[1] = 187;
            arrBytes2[2] = 191;

            FileStream fs1 = new FileStream(sFile, FileMode.Open, FileAccess.Read);
            fs1.Read(arrBytes1, 0, 3);
            for (int i = 0; i < arrBytes1.Length; i++)
            {
                if (arrBytes1[i] != arrBytes2[i])
                {
                    fs1.Close();
                    return false;
                }
            }
            fs1.Close();
            return true;
        }

        public void deleteTagBom(string sFile)
        {
            Console.WriteLine("delete tag in : " + sFile);
            FileInfo oFileInfo = new FileInfo(sFile);
            byte[] arrBytes = new byte[oFileInfo.Length];
            FileStream oFileStream = new FileStream(sFile, FileMode.Open, FileAccess.Read);
            oFileStream.Read(arrBytes, 0, (int)oFileInfo.Length);
            oFileStream.Close();
            // Ecrire d'abord une copie, pour ne rien perdre si l'écriture échoue
            string sTempFile = sFile + Path.GetRandomFileName();
            oFileStream = new FileStream(sTempFile, FileMode.CreateNew);
            oFileStream.Write(arrBytes, 3, arrBytes.Length - 3);
            oFileStream.Close();
            File.Delete(sFile);
            File.Move(sTempFile, sFile);
        }
    }
}
