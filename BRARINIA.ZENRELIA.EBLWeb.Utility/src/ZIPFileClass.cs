/*
 * Builds and unpacks ZIP archives on disk through SharpZipLib, in static methods that share no
 * state. An archive is built either from a whole directory tree with FastZip or from an explicit
 * file list written entry by entry. Extraction either unpacks everything and reports ZIP errors as
 * false, unpacks without replacing existing files, or copies one named entry to a chosen file.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
    public class ZIPFileClass
    {

        public static void CreateZipFile(string _zipFileName, string _sourceDirectory)
        {
            // Empty folders become entries, and Zip64 headers are used only where an entry's size
            // needs them.
            FastZip fastZip = new FastZip()
            {
                CreateEmptyDirectories = true,
                UseZip64 = UseZip64.Dynamic
            };

            bool recurse = true;

            // Recursion includes subfolders; null file and directory filters mean no filtering.
            fastZip.CreateZip(_zipFileName, _sourceDirectory, recurse, (string)null, null);
        }
        public static void CreateZipFile(string _zipFileName, string[] _fileList)
        {
            FileStream fileStreamOut = new FileStream(_zipFileName, FileMode.Create, FileAccess.Write);
            ZipOutputStream zipOutStream = new ZipOutputStream(fileStreamOut);

            // Level 9 is the highest compression in the 0–9 range.
            zipOutStream.SetLevel(9);

            ZipNameTransform zipNameTf = new ZipNameTransform(MyGlobal.SettingDir);

            foreach (string _srcFileName in _fileList)
            {
                // Missing files are skipped, so a list of only missing paths still yields an empty
                // archive.
                if (File.Exists(_srcFileName))
                {
                    ZipEntry zipEntry = new ZipEntry(zipNameTf.TransformFile(_srcFileName));
                    FileInfo fileInfo = new FileInfo(_srcFileName);

                    zipEntry.DateTime = fileInfo.LastAccessTime;
                    zipEntry.ExternalFileAttributes = (int)fileInfo.Attributes;

                    // get Size
                    zipEntry.Size = fileInfo.Length;
                    // Size is set before PutNextEntry so the length is known when the entry header
                    // is written.
                    zipOutStream.PutNextEntry(zipEntry);

                    FileStream fileStreamIn = new FileStream(_srcFileName, FileMode.Open, FileAccess.Read);
                    byte[] buffer = new byte[2048];

                    int sourceBytes;

                    // Copies in 2048-byte chunks: a 5000-byte file reads 2048, 2048, 904, then 0
                    // ends the loop.
                    while ((sourceBytes = fileStreamIn.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        zipOutStream.Write(buffer, 0, sourceBytes);
                    }

                    fileStreamIn.Close();
                }
            }
            // Finish writes the archive's central directory; the zip stream is then closed before
            // the underlying file stream.
            zipOutStream.Finish();

            zipOutStream.Close();

            fileStreamOut.Close();
        }

        public static Boolean OpenZipFile(string _zipFileName, string _targetDirectory)
        {
            string _filter = "";

            FastZip fastZip = new FastZip();
            fastZip.RestoreAttributesOnExtract = true;
            fastZip.RestoreDateTimeOnExtract = true;

            fastZip.CreateEmptyDirectories = true;

            try
            {
                // Only ZipException becomes false; other exceptions reach the caller.
                fastZip.ExtractZip(_zipFileName, _targetDirectory, _filter);
            }
            catch (ZipException)
            {
                return false;
            }
            return true; 
        }

        public static void OpenZipFileNotOverWrite(string _zipFileName, string _targetDirectory)
        {
            string _filter = "";
            FastZip fastZip = new FastZip()
            {
                RestoreAttributesOnExtract = true,
                RestoreDateTimeOnExtract = true,
                CreateEmptyDirectories = true
            };

            // Existing target files are left unchanged, both filters are empty, and the final true
            // restores entry timestamps.
            fastZip.ExtractZip(_zipFileName, _targetDirectory, FastZip.Overwrite.Never
                , null, _filter, _filter, true);
        }

        public static void OpenZipEntry(string _zipFileName, string _entryFileName, string _destFilePath)
        {
            using (ZipFile zipFile = new ZipFile(_zipFileName))
            {
                ZipEntry zipEntry = zipFile.GetEntry(_entryFileName);
                // A missing entry returns without creating the destination file.
                if (zipEntry == null)
                    return;

                byte[] buffer = new byte[2048];
                int sourceBytes;

                using (Stream inputStream = zipFile.GetInputStream(zipEntry))
                {
                    // FileMode.Create replaces any existing file at the destination path.
                    using (FileStream fileStreamDest = new FileStream(_destFilePath, FileMode.Create, FileAccess.Write))
                    {

                        while ((sourceBytes = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStreamDest.Write(buffer, 0, sourceBytes);
                        }
                    }
                }
            }
        }

    }
}
