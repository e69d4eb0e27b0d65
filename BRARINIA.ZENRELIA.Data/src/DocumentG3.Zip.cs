using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Dokumentenklasse für ein G3-Panel.
    /// </summary>
    public partial class DocumentG3 : IDocument
    {
        /// <summary>
        /// Zipes the output stream as document content.
        /// </summary>
        /// <returns>zippted stream</returns>
        public byte[] Zip()
        {
            // Packs the whole document into an in-memory zip holding a single entry named
            // backup.winG3. The entry's CRC and size are computed up front from the serialized
            // bytes.
            Crc32 crc = new Crc32();
            MemoryStream msMain = new MemoryStream();
            MemoryStream msData = new MemoryStream();

            ZipOutputStream zos = new ZipOutputStream(msMain);
            // Level 9 is the strongest deflate compression SharpZipLib offers.
            zos.SetLevel(9);

            this.ToStream(msData);
            // ToArray returns exactly the serialized bytes. Size, CRC and written
            // bytes all use buf.Length, so the three stay consistent with each other.
            byte[] buf = msData.ToArray();

            // Begin a zip-entry
            ZipEntry entry = new ZipEntry("backup.winG3");
            // A fixed timestamp keeps the entry's date independent of when the backup is made.
            entry.DateTime = new DateTime(2005, 12, 14);
            entry.Size = buf.Length;
            // Reset before Update so the checksum covers only buf.
            crc.Reset();
            crc.Update(buf);
            entry.Crc = crc.Value;

            // Size and Crc are set before PutNextEntry so they are known when the entry header is
            // written.
            zos.PutNextEntry(entry);
            zos.Write(buf, 0, buf.Length);
            // Finish writes the central directory. Close then ends the zip stream, and msMain's
            // buffer is read after that.
            zos.Finish();
            zos.Close();

            // The result is a copy of exactly the archive bytes written to msMain.
            return msMain.ToArray();
        }

        /// <summary>
        /// Zipes stream for one single control unit
        /// </summary>
        /// <param name="CU">Control Unit</param>
        /// <returns>zipped CU</returns>
        public byte[] Zip(ControlUnit CU)
        {
            // Same packing as Zip(), but only the given control unit is serialized, using the
            // document's current Version.
            Crc32 crc = new Crc32();
            MemoryStream msMain = new MemoryStream();
            MemoryStream msData = new MemoryStream();

            ZipOutputStream zos = new ZipOutputStream(msMain);
            // Level 9 gives the strongest compression.
            zos.SetLevel(9);

            this.ToStream(msData, CU, this.Version);
            // Exactly the serialized bytes are taken, and their full length is used for Size, CRC and
            // writing.
            byte[] buf = msData.ToArray();

            // Begin a zip-entry
            ZipEntry entry = new ZipEntry("backup.winG3");
            // A fixed timestamp keeps the entry's date independent of when the backup is made.
            entry.DateTime = new DateTime(2005, 12, 14);
            entry.Size = buf.Length;
            crc.Reset();
            crc.Update(buf);
            entry.Crc = crc.Value;
            // Logs the size and checksum that were set on the entry header.
            Debug("Zip, size = " + entry.Size.ToString());
            Debug("Zip, crc  = " + entry.Crc.ToString());

			// The entry metadata must be complete before PutNextEntry writes the header.
			zos.PutNextEntry(entry);
            zos.Write(buf, 0, buf.Length);
            // Finish must run before reading msMain, or the archive lacks its central directory.
            zos.Finish();
            zos.Close();

            return msMain.ToArray();
        }
    }
}
