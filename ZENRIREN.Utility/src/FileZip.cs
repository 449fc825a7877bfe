using System.IO;
using System.IO.Compression;

namespace ZENRIREN.Utility
{
    public static class FileZip
    {
        /// <summary>
        /// Copies the folder's files and subfolders into the target folder, overwriting files that
        /// are already there.
        /// </summary>
        public static void CopyFile(string sourceDir, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            foreach (var file in Directory.GetFiles(sourceDir))
            {
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            }
            foreach (var dir in Directory.GetDirectories(sourceDir))
            {
                CopyFile(dir, Path.Combine(targetDir, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// Packs the folder's contents into a new zip file; an existing file of that name is
        /// replaced.
        /// </summary>
        public static void ZipDirectory(string dir, string zipFile)
        {
            if (File.Exists(zipFile)) File.Delete(zipFile);
            ZipFile.CreateFromDirectory(dir, zipFile);
        }
    }
}
