using System;
using System.Collections.Generic;
using System.IO;
using BRARINIA.ZENRELIA.SSD;

namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// One 16-byte block of an image: Id is its block number (offset / 16).
    /// </summary>
    public class Block
    {
        public const int Size = 16;

        public int Id { get; private set; }

        public byte[] Data { get; private set; }

        public Block(int id, byte[] data)
        {
            Id = id;
            Data = data;
        }
    }

    /// <summary>
    /// The images last downloaded to each unit of a site (one file per site and unit, the checksum
    /// first), so that a differential download sends only the blocks that changed since then.
    /// </summary>
    public static class SSDCache
    {
        public static string Folder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BRARINIA", "SSDCache");

        private static string FileName(string site, int unit)
        {
            return Path.Combine(Folder, site + "_" + unit + ".ssd");
        }

        public static void Save(string site, int unit, ISSD ssd)
        {
            Directory.CreateDirectory(Folder);
            byte[] data = ssd.ToBytes();
            using (var w = new BinaryWriter(File.Create(FileName(site, unit))))
            {
                w.Write(ssd.Checksum);
                w.Write(data);
            }
        }

        /// <summary>
        /// The blocks of ssd that differ from the image cached for the unit, or null when no image
        /// is cached, the unit's checksum is not the cached image's (the unit holds another image)
        /// or the sizes differ.
        /// </summary>
        public static List<Block> CreateBlockList(string site, int unit, ISSD ssd, ushort cuChecksum)
        {
            string file = FileName(site, unit);
            if (!File.Exists(file))
                return null;
            byte[] cached = File.ReadAllBytes(file);
            byte[] data = ssd.ToBytes();
            if (cached.Length != data.Length + 2 || BitConverter.ToUInt16(cached, 0) != cuChecksum)
                return null;
            List<Block> blocks = new List<Block>();
            for (int offset = 0; offset < data.Length; offset += Block.Size)
            {
                int length = Math.Min(Block.Size, data.Length - offset);
                for (int i = offset; i < offset + length; i++)
                {
                    if (data[i] != cached[i + 2])
                    {
                        byte[] b = new byte[length];
                        Array.Copy(data, offset, b, 0, length);
                        blocks.Add(new Block(offset / Block.Size, b));
                        break;
                    }
                }
            }
            return blocks;
        }
    }
}
