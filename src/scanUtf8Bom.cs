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
            byte[] arrBytesRead = new byte[3];
            byte[] arrBytesBom = new byte[3];
            arrBytesBom[0] = 239;
            arrBytesBom[1] = 187;
            arrBytesBom[2] = 191;

            FileStream oFileStream = new FileStream(sFile, FileMode.Open, FileAccess.Read);
            oFileStream.Read(arrBytesRead, 0, 3);
            for (int i = 0; i < arrBytesRead.Length; i++)
            {
                if (arrBytesRead[i] != arrBytesBom[i])
                {
                    oFileStream.Close();
                    return false;
                }
            }
            oFileStream.Close();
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
            File.Move(sTempFile, sFile, true);
        }
    }
}
