/*
 * Serializable record for one software package file, holding its raw bytes together with its name,
 * type, version, package id and a timestamp.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.SoftwarePackages
{
    [Serializable]
    public class SoftwarePackageFile
    {
        public int      Id                      { get; set;}
        public int      SoftwarePackageId       { get; set;}
        /// <summary>
        /// The whole file content is held in memory as a byte array.
        /// </summary>
        public byte[]   FileContent             { get; set;}
        public string   FileName                { get; set;}
        public string   SoftwareType            { get; set;}
        public string   SoftwareVersion         { get; set;}
        public DateTime TransactionDateTime     { get; set;}

    }
}
