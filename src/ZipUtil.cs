/*
 * Packs a list of files into a new temporary zip archive and returns the archive's path. Both
 * GetAsZipFile overloads take a fresh temp file name, stream each input into its own entry through
 * one 4 KB buffer, and finish the archive before closing it. The second overload also adds ".zip"
 * to the name, keeps files whose parent folder is named "root" under a "root/" entry path, and
 * reports a percentage after each file. Get3DSSeTempFolder returns the folder from
 * Util.GetTempFolder, creating it first if it is missing.
 */
namespace DSSaveEditor
{
    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;
    using System.IO;

    internal class ZipUtil
    {
        public static string GetAsZipFile(string[] filePaths)
        {
            string tempFileName = Path.GetTempFileName();
            // GetTempFileName creates an empty file. Deleting it leaves only the unique name,
            // which File.Create then uses for the archive.
            File.Delete(tempFileName);
            ZipOutputStream outputStream = new ZipOutputStream(File.Create(tempFileName));
            try
            {
                // Zip64 extensions are turned off, so entries get standard zip headers.
                outputStream.UseZip64 = UseZip64.Off;
                byte[] buffer = new byte[0x1000];
                foreach (string filePath in filePaths)
                {
                    FileStream inputStream = File.OpenRead(filePath);
                    try
                    {
                        // The entry takes only the file name, so the input's folder path is
                        // dropped.
                        ZipEntry entry = new ZipEntry(Path.GetFileName(filePath));
                        outputStream.PutNextEntry(entry);
                        StreamUtils.Copy(inputStream, outputStream, buffer);
                    }
                    finally
                    {
                        inputStream.Close();
                    }
                }
                // Finish writes the archive's central directory, and that must happen before the
                // stream is closed.
                outputStream.Finish();
            }
            finally
            {
                outputStream.Close();
            }
            return tempFileName;
        }

        public static string GetAsZipFile(string[] filePaths, OnZipProgress onProgress)
        {
            // The empty file that GetTempFileName created is deleted; the returned path is its
            // name with ".zip" added.
            string tempFileName = Path.GetTempFileName();
            File.Delete(tempFileName);
            tempFileName += ".zip";
            ZipOutputStream outputStream = new ZipOutputStream(File.Create(tempFileName));
            try
            {
                outputStream.UseZip64 = UseZip64.Off;
                byte[] buffer = new byte[0x1000];
                int progress = 0;
                foreach (string filePath in filePaths)
                {
                    FileStream inputStream = File.OpenRead(filePath);
                    string fileName = Path.GetFileName(filePath);
                    try
                    {
                        ZipEntry entry;
                        // Example: for "C:\x\root\a.bin" the parent folder name is "root", giving
                        // entry "root/a.bin". For "C:\x\b.bin" the entry is just "b.bin".
                        if (Path.GetFileName(Path.GetDirectoryName(filePath)) == "root")
                        {
                            entry = new ZipEntry("root/" + fileName);
                        }
                        else
                        {
                            entry = new ZipEntry(fileName);
                        }
                        outputStream.PutNextEntry(entry);
                        StreamUtils.Copy(inputStream, outputStream, buffer);
                        // progress counts the files finished before this one. With 4 files the
                        // calls report 0, 25, 50 and 75, so 100 is never reported. An empty array
                        // makes no calls and so never divides by zero.
                        onProgress((progress * 100) / filePaths.Length);
                    }
                    finally
                    {
                        inputStream.Close();
                    }
                    progress++;
                }
                outputStream.Finish();
            }
            finally
            {
                outputStream.Close();
            }
            return tempFileName;
        }

        public static string Get3DSSeTempFolder()
        {
            string tempFolder = Util.GetTempFolder();
            if (!Directory.Exists(tempFolder))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(tempFolder);
            }
            return tempFolder;
        }

        /// <summary>
        /// Receives the whole-number percentage computed in the progress overload of GetAsZipFile.
        /// </summary>
        public delegate void OnZipProgress(int progress);
    }
}
