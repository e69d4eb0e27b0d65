/*
 * Chooses an ISSDWriter for a document by looking up its Version string in one of two tables,
 * picked by its DocumentType. CreateSSDWriter is the dispatcher: System128 and EBLOne documents go
 * to CreateSSDWriter128, and all others go to CreateSSDWriterG3. Both tables use ordinal,
 * case-sensitive string equality. An unlisted version, a null Version, or one that differs only in
 * spacing or case returns null rather than throwing. CreateLatestSSDWriter skips the version
 * lookup entirely. Each call builds a new writer, and the class keeps no state.
 */
using System;
using BRARINIA.ZENRELIA.Data;

namespace BRARINIA.ZENRELIA
{
    public static class SSDWriterFactory
    {
        /// <summary>
        /// Versions are tested one after another, and each version string appears at most once, so
        /// their order does not change the result. A null doc throws NullReferenceException on the
        /// first Version read. Several versions can share a writer: for example, "G3 2.0" and "G3
        /// 2.0.1" both give SSDWriterV3.
        /// </summary>
        public static ISSDWriter CreateSSDWriter128(IDocument doc)
        {
            if (doc.Version == "G3 2.0" || doc.Version == "G3 2.0.1")
            {
                return new SSDWriter.System128.SSDWriterV3();
            }
            if (doc.Version == "G3 2.1.0")
            {
                return new SSDWriter.System128.SSDWriterV4();
            }
            if (doc.Version == "G3 2.2")
            {
                return new SSDWriter.System128.SSDWriterV6();
            }
            if (doc.Version == "G3 2.3")
            {
                return new SSDWriter.System128.SSDWriterV7();
            }
            if (doc.Version == "G3 2.4")
            {
                return new SSDWriter.System128.SSDWriterV8();
            }
            // Here "G3 2.5" and "G3 2.6.0" share SSDWriterV9, while the G3 table gives them
            // separate writers (V9 and V10).
            if (doc.Version == "G3 2.5" || doc.Version == "G3 2.6.0")
            {
                return new SSDWriter.System128.SSDWriterV9();
            }
            // This table has no entries for "G3 1.x", "G3 2.1.5" or "G3 2.8.0" through "G3 3.0.0",
            // so those versions fall through to null here.
            if (doc.Version == "G3 3.1.0")
            {
                return new SSDWriter.EBLOne.SSDWriterV3_0_0();
            }
            if (doc.Version == "G3 3.2.0")
            {
                return new SSDWriter.EBLOne.SSDWriterV3_2_0();
            }
            if (doc.Version == "G3 3.3.0")
            {
                return new SSDWriter.EBLOne.SSDWriterV3_3_0();
            }
            // From 3.4.0 on, writers are taken straight from the SSDWriter namespace instead of a
            // System128 or EBLOne sub-namespace.
            if (doc.Version == "G3 3.4.0")
            {
                return new SSDWriter.EBLOne_V3_4_0();
            }
            if (doc.Version == "G3 3.5.0")
            {
                return new SSDWriter.EBLOne_V3_5_0();
            }
            if (doc.Version == "G3 3.6.0")
            {
                return new SSDWriter.EBLOne_V3_6_0();
            }
            if (doc.Version == "G3 3.7.0")
            {
                return new SSDWriter.EBLOne_V3_7_0();
            }

            // An unknown version gives the caller null, not an exception.
            return null;
        }

        /// <summary>
        /// Unlike the 128 table, this one starts at "G3 1.0.1" and also lists 2.1.5 and 2.8.0
        /// through 3.0.0.
        /// </summary>
        public static ISSDWriter CreateSSDWriterG3(IDocument doc)
        {
            if (doc.Version == "G3 1.0.1" || doc.Version == "G3 1.0.2")
            {
                return new SSDWriter.G3.SSDWriterV1();
            }
            if (doc.Version == "G3 1.1")
            {
                return new SSDWriter.G3.SSDWriterV2();
            }
            if (doc.Version == "G3 2.0" || doc.Version == "G3 2.0.1")
            {
                return new SSDWriter.G3.SSDWriterV3();
            }
            if (doc.Version == "G3 2.1.0")
            {
                return new SSDWriter.G3.SSDWriterV4();
            }
            if (doc.Version == "G3 2.1.5")
            {
                return new SSDWriter.G3.SSDWriterV5();
            }
            if (doc.Version == "G3 2.2")
            {
                return new SSDWriter.G3.SSDWriterV6();
            }
            if (doc.Version == "G3 2.3")
            {
                return new SSDWriter.G3.SSDWriterV7();
            }
            if (doc.Version == "G3 2.4")
            {
                return new SSDWriter.G3.SSDWriterV8();
            }
            if (doc.Version == "G3 2.5")
            {
                return new SSDWriter.G3.SSDWriterV9();
            }
            if (doc.Version == "G3 2.6.0")
            {
                return new SSDWriter.G3.SSDWriterV10();
            }
            if (doc.Version == "G3 2.8.0")
            {
                return new SSDWriter.G3.SSDWriterV11();
            }
            if (doc.Version == "G3 2.9.0")
            {
                return new SSDWriter.G3.SSDWriterV12();
            }
            if (doc.Version == "G3 2.10.0")
            {
                return new SSDWriter.G3.SSDWriterV13();
            }
            // "G3 2.10.2" reuses SSDWriterV13, so it is written exactly like "G3 2.10.0".
            if (doc.Version == "G3 2.10.2")
            {
                return new SSDWriter.G3.SSDWriterV13();
            }
            if (doc.Version == "G3 2.11.0")
            {
                return new SSDWriter.G3.SSDWriterV_2_11();
            }
            if (doc.Version == "G3 3.0.0")
            {
                return new SSDWriter.G3.SSDWriterV3_0_0();
            }
            if (doc.Version == "G3 3.1.0")
            {
                return new SSDWriter.G3.SSDWriterV3_1_0();
            }
            if (doc.Version == "G3 3.2.0")
            {
                return new SSDWriter.G3.SSDWriterV3_2_0();
            }
            if (doc.Version == "G3 3.3.0")
            {
                return new SSDWriter.G3.SSDWriterV3_3_0();
            }
            if (doc.Version == "G3 3.4.0")
            {
                return new SSDWriter.EBL512G_V3_4_0();
            }
            if (doc.Version == "G3 3.5.0")
            {
                return new SSDWriter.EBL512G_V3_5_0();
            }
            if (doc.Version == "G3 3.6.0")
            {
                return new SSDWriter.EBL512G_V3_6_0();
            }
            if (doc.Version == "G3 3.7.0")
            {
                return new SSDWriter.EBL512G_V3_7_0();
            }

            return null;
        }

        /// <summary>
        /// Only documents of the 128 / EBL One line use the 128 table. Every other document type falls back to the G3
        /// table, whatever its value.
        /// </summary>
        public static ISSDWriter CreateSSDWriter(IDocument doc)
        {
            // The same version can resolve differently by type: a System128 document at "G3 2.1.5"
            // gets null from the 128 table, while a G3 document at "G3 2.1.5" gets SSDWriterV5.
            if (doc.DocumentType == eDocumentType.System128 || doc.DocumentType == eDocumentType.EBLOne)
            {
                return CreateSSDWriter128(doc);
            }
            return CreateSSDWriterG3(doc);
        }

        /// <summary>
        /// Ignores Version; only the document type decides. The result is the same writer type
        /// CreateSSDWriter returns for "G3 3.7.0" of that type, so even a document with an unlisted
        /// version gets a writer from this method.
        /// </summary>
        public static ISSDWriter CreateLatestSSDWriter(IDocument doc)
        {
            if (doc.DocumentType == eDocumentType.System128 || doc.DocumentType == eDocumentType.EBLOne)
            {
                return new SSDWriter.EBLOne_V3_7_0();
            }
            return new SSDWriter.EBL512G_V3_7_0();
        }
    }
}
