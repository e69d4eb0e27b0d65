/*
 * Chooses a document serializer from the version text on the first line of a stored document. The
 * stream overload reads that line and rewinds the stream to position 0, so the chosen serializer
 * reads the file from the start. The string overload then maps the exact version text to one
 * serializer class. Older Win128 versions raise FileVersionException128, and any other unmatched
 * text raises FileVersionException. CheckIfDocumentNeedUpgrade uses the shared
 * SerializerFactory.Instance to compare a file's version with the application's current version
 * string.
 */
using System;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3SerializerFactory : SerializerFactory
    {
        public override IDocumentSerializer CreateSerializer(Stream S)
        {
            string version = GetVersionString(S);
            return CreateSerializer(version);
        }
        public static string GetVersionString(Stream S)
        {
            // Disposing this reader would also close S, and the caller still has to read from S.
            StreamReader SR = new StreamReader(S);
             // ReadLine returns null on an empty stream, and CreateSerializer(string) turns that
             // null into a FileVersionException.
             string result = SR.ReadLine();
            // The StreamReader buffers ahead and may consume more than one line, so this rewind is
            // needed before the serializer reads the header again. S must support seeking.
            S.Seek(0, SeekOrigin.Begin);
            return result;
        }
        protected bool IsOldWin128File(string version) { return version == "Win128 1.0" || version == "Win128 1.0.1" || version == "Win128 1.0.3" || version == "Win128 1.0.4"; }
        /// <summary>
        /// Matching is by exact string equality, so "G3 2.6" without ".0" falls through to
        /// FileVersionException. The "G3 3.2.0" header maps to G3DocumentSerializerV3_1_EBLCloud
        /// rather than to a V3_2 class.
        /// </summary>
        public override IDocumentSerializer CreateSerializer(string version)
        {
            if (version == null)
                throw new FileVersionException();
            if (version == "Win128 1.1")
                return new Win128TextFileSerializerV5();
            if (version == "G3 1.0")
                return new G3DocumentSerializerV1();
            if (version == "G3 1.0.1")
                return new G3DocumentSerializerV1_0_1();
            if (version == "G3 1.0.2")
                return new G3DocumentSerializerV1_0_2();
            if (version == "G3 1.1")
                return new G3DocumentSerializerV1_1();
            if (version == "G3 2.0")
                return new G3DocumentSerializerV2_0();
            if (version == "G3 2.0.1")
                return new G3DocumentSerializerV2_0_1();
            if (version == "G3 2.1.0")
                return new G3DocumentSerializerV2_1_0();
            if (version == "G3 2.1.5")
                return new G3DocumentSerializerV2_1_5();
            if (version == "G3 2.2")
                return new G3DocumentSerializerV2_2();
            if (version == "G3 2.3")
                return new G3DocumentSerializerV2_3();
            if (version == "G3 2.4")
                return new G3DocumentSerializerV2_4();
            if (version == "G3 2.5")
                return new G3DocumentSerializerV2_5();
            if (version == "G3 2.6.0")
                return new G3DocumentSerializerV2_6();
            if (version == "G3 2.8.0")
                return new G3DocumentSerializerV2_8();
            if (version == "G3 2.9.0")
                return new G3DocumentSerializerV2_9();
            if (version == "G3 2.10.0")
                return new G3DocumentSerializerV2_10();
            if (version == "G3 2.10.2")
                return new G3DocumentSerializerV2_10_2();
            if (version == "G3 2.11.0")
                return new G3DocumentSerializerV2_11();
            if (version == "G3 3.0.0")
                return new G3DocumentSerializerV3_0();
            if (version == "G3 3.1.0")
                return new G3DocumentSerializerV3_1();
            if (version == "G3 3.2.0")
                return new G3DocumentSerializerV3_1_EBLCloud();
            if (version == "G3 3.3.0")
                return new G3DocumentSerializerV3_3();
            if (version == "G3 3.4.0")
                return new G3DocumentSerializerV3_4();
            if (version == "G3 3.5.0")
                return new G3DocumentSerializerV3_5();
            if (version == "G3 3.6.0")
                return new G3DocumentSerializerV3_6();
            if (version == "G3 3.7.0")
                return new G3DocumentSerializerV3_7();
            // This check runs only after every supported string has failed to match, so it
            // separates old Win128 files from unknown text.
            if (IsOldWin128File(version))
                throw new FileVersionException128();

            throw new FileVersionException();
        }

        public override IDocumentSerializer CreateSerializerLatestVersion()
        {
            // This returns the same class as the "G3 3.7.0" case above.
            return new G3DocumentSerializerV3_7();
        }

        /// <summary>
        /// The file is opened read-only, and the using block closes it. Version is written only
        /// when the method returns true, so otherwise the caller's value stays unchanged. Unknown
        /// versions make CreateSerializer throw, and that exception passes through to the caller.
        /// </summary>
        public override bool CheckIfDocumentNeedUpgrade(string Path, ref string Version)
        {
            using (FileStream MyStream = new FileStream(Path, FileMode.Open, FileAccess.Read))
            {
                // This goes through the static Instance, meaning the most recently constructed
                // factory, not necessarily this object.
                IDocumentSerializer DeserializerVersion = SerializerFactory.Instance.CreateSerializer(MyStream);

                string UpgradeVersion = Application.Instance.CurrentDocumentVersionString;
                // Plain inequality is used, so any difference, whether an older or a newer
                // version, reports that an upgrade is needed.
                if (DeserializerVersion.DocumentVersionString != UpgradeVersion)
                {
                    Version = DeserializerVersion.DocumentVersionString;
                    return true;
                }
            }

            return false;
        }

    }
}
