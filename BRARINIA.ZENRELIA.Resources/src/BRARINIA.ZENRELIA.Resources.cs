/*
 * Exposes localized strings as static read-only properties of the partial Resources class. Every
 * getter passes its own property name as the key to ResourceManager.GetString, together with
 * resourceCulture. Nothing is cached or computed, so each read is a fresh lookup that follows
 * whatever culture is current at that moment. A key with no entry yields null rather than an
 * exception. The properties form families (LoopUnitTypeNameShort, LoopUnitShortString, MenuString
 * and MenuStringAdd, plus Max and MaxNumberOf messages) whose suffix sets overlap but do not match
 * one for one.
 */
namespace BRARINIA.ZENRELIA {
    public partial class Resources {
        
        /// <summary>
        /// Returns the text stored under "LoopUnitDataGridViewColumnNameDependentTC". The literal
        /// key must match the resource entry exactly. A mismatch is not caught at compile time;
        /// GetString returns null and the failure shows up only where the text is displayed.
        /// </summary>
        public static string LoopUnitDataGridViewColumnNameDependentTC {
            get {
                // resourceCulture is passed on each call. When it is null, GetString resolves
                // against the current UI culture of the calling thread. If that culture has no
                // entry for the key, lookup falls back through parent cultures to the neutral
                // resources.
                return ResourceManager.GetString("LoopUnitDataGridViewColumnNameDependentTC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plural "LoopUnits" is its own key, separate from every LoopUnit-prefixed key. Lookup
        /// compares whole key strings, so no prefix match ties the two together.
        /// </summary>
        public static string LoopUnits {
            get {
                return ResourceManager.GetString("LoopUnits", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LoopUnitShortString family starts here. It has properties only for 4460, 4462, 4483,
        /// 4621, 4630, 5400i and 5401i. Each of these suffixes also has a LoopUnitTypeNameShort and
        /// a MenuString property, but most suffixes of those families have no LoopUnitShortString
        /// counterpart.
        /// </summary>
        public static string LoopUnitShortString4460 {
            get {
                return ResourceManager.GetString("LoopUnitShortString4460", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same pattern as LoopUnitShortString4460. Renaming the property without editing the
        /// literal keeps the old key, since the string and the member name are not linked by the
        /// compiler.
        /// </summary>
        public static string LoopUnitShortString4462 {
            get {
                return ResourceManager.GetString("LoopUnitShortString4462", resourceCulture);
            }
        }
        
        /// <summary>
        /// Suffix 4483 appears in all three numbered families. Example: LoopUnitShortString4483,
        /// LoopUnitTypeNameShort4483 and MenuString4483 are three separate entries and may hold
        /// different text.
        /// </summary>
        public static string LoopUnitShortString4483 {
            get {
                return ResourceManager.GetString("LoopUnitShortString4483", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4621 is among the suffixes shared by all three numbered families, like 4630 just below.
        /// </summary>
        public static string LoopUnitShortString4621 {
            get {
                return ResourceManager.GetString("LoopUnitShortString4621", resourceCulture);
            }
        }
        
        public static string LoopUnitShortString4630 {
            get {
                return ResourceManager.GetString("LoopUnitShortString4630", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing "i" is part of the key. In this family only the "i" form exists for 5400,
        /// so a key built as "LoopUnitShortString5400" matches nothing and returns null.
        /// </summary>
        public static string LoopUnitShortString5400i {
            get {
                return ResourceManager.GetString("LoopUnitShortString5400i", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same "i" rule as 5400i: the key is "LoopUnitShortString5401i". No property exists for
        /// the plain 5401 suffix in any family.
        /// </summary>
        public static string LoopUnitShortString5401i {
            get {
                return ResourceManager.GetString("LoopUnitShortString5401i", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LoopUnitTypeNameShort family starts here. The 12xx suffixes with properties are 1200
        /// to 1204 and 1207 to 1210; 1205 and 1206 are skipped. No 12xx suffix has a MenuString
        /// property in this class.
        /// </summary>
        public static string LoopUnitTypeNameShort1200 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1200", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 1201 entry has no MenuString1201 counterpart; code that pairs a short type name with
        /// a menu string by suffix gets no menu property here.
        /// </summary>
        public static string LoopUnitTypeNameShort1201 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1201", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort1202 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1202", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort1203 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1203", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort1204 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1204", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbering resumes at 1207 after 1204. Adding an entry for 1205 or 1206 needs both
        /// the resource entry and a new property with the matching literal key.
        /// </summary>
        public static string LoopUnitTypeNameShort1207 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1207", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort1208 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1208", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort1209 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1209", resourceCulture);
            }
        }
        
        /// <summary>
        /// 1210 is the last of the 12xx series.
        /// </summary>
        public static string LoopUnitTypeNameShort1210 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort1210", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 2xxx and 3xxx suffixes in this family (2300 through 3379) each have a MenuString
        /// property with the same suffix. The one exception is 3361ZI, and MenuString also has
        /// 2840, which this family lacks.
        /// </summary>
        public static string LoopUnitTypeNameShort2300 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2300", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort2304 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2304", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort2330 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2330", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort2333 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2333", resourceCulture);
            }
        }
        
        /// <summary>
        /// The single key "LoopUnitTypeNameShort2340_2341" covers both numbers. A key built from
        /// either number alone, such as the prefix plus "2340", matches no property and returns
        /// null. MenuString uses the same combined suffix.
        /// </summary>
        public static string LoopUnitTypeNameShort2340_2341 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2340_2341", resourceCulture);
            }
        }
        
        /// <summary>
        /// 2821 is shared with MenuString2821. The neighbouring MenuString2840 has no short type
        /// name here.
        /// </summary>
        public static string LoopUnitTypeNameShort2821 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort2821", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort3308 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3308", resourceCulture);
            }
        }
        
        /// <summary>
        /// 3333 also appears as MenuString3333.
        /// </summary>
        public static string LoopUnitTypeNameShort3333 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3333", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three keys share the 3361 stem: the plain one, the FC form and the ZI form. Each is
        /// looked up independently, so a missing variant returns null even when the plain entry
        /// exists.
        /// </summary>
        public static string LoopUnitTypeNameShort3361 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3361", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FC variant of 3361 also exists as MenuString3361FC.
        /// </summary>
        public static string LoopUnitTypeNameShort3361FC {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3361FC", resourceCulture);
            }
        }
        
        /// <summary>
        /// ZI is the one 3361 variant with no MenuString counterpart. Example: MenuString3361 and
        /// MenuString3361FC have properties, MenuString3361ZI does not.
        /// </summary>
        public static string LoopUnitTypeNameShort3361ZI {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3361ZI", resourceCulture);
            }
        }
        
        /// <summary>
        /// 3364 has a MenuString3364 partner. The similar MenuString4364 has no
        /// LoopUnitTypeNameShort4364 partner, so the two numbers are not interchangeable keys.
        /// </summary>
        public static string LoopUnitTypeNameShort3364 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3364", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort3366 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3366", resourceCulture);
            }
        }
        
        /// <summary>
        /// 3377, 3378 and 3379 are consecutive keys, each with a matching MenuString property.
        /// </summary>
        public static string LoopUnitTypeNameShort3377 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3377", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort3378 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3378", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort3379 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort3379", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4300 and 4301 are paired with MenuString4300 and MenuString4301.
        /// </summary>
        public static string LoopUnitTypeNameShort4300 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4300", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4301 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4301", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4313 has a short type name but no MenuString4313 property.
        /// </summary>
        public static string LoopUnitTypeNameShort4313 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4313", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4370 also has no MenuString counterpart.
        /// </summary>
        public static string LoopUnitTypeNameShort4370 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4370", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4380, 4381 and 4383 have menu counterparts; 4382 has no property in either family.
        /// </summary>
        public static string LoopUnitTypeNameShort4380 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4380", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4381 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4381", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4383 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4383", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain 4400 and 4400i are separate keys. Returning one never implies the other exists,
        /// and each has its own MenuString partner.
        /// </summary>
        public static string LoopUnitTypeNameShort4400 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4400", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4400i {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4400i", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4401 and 4401i follow the same split as 4400 and 4400i.
        /// </summary>
        public static string LoopUnitTypeNameShort4401 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4401", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4401i {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4401i", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4415 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4415", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short type name for 4418. It is a separate key from LU4418NormalMode further down, which
        /// uses a different prefix.
        /// </summary>
        public static string LoopUnitTypeNameShort4418 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4418", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4433 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4433", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4460 has entries in all three numbered families.
        /// </summary>
        public static string LoopUnitTypeNameShort4460 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4460", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4461 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4461", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 4461FC variant has its own MenuString4461FC partner but no LoopUnitShortString form.
        /// </summary>
        public static string LoopUnitTypeNameShort4461FC {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4461FC", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4462 is one of the suffixes that also has a LoopUnitShortString property.
        /// </summary>
        public static string LoopUnitTypeNameShort4462 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4462", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4464 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4464", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4466 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4466", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4471, 4477, 4479 and 4480 are paired one for one with MenuString properties.
        /// </summary>
        public static string LoopUnitTypeNameShort4471 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4471", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4477 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4477", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4479 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4479", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4480 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4480", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4482 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4482", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4483 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4483", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4487 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4487", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4582 has a short type name but no MenuString4582. The reverse holds for 4583, which has
        /// MenuString4583 but no LoopUnitTypeNameShort4583, so the two adjacent numbers do not
        /// substitute for each other.
        /// </summary>
        public static string LoopUnitTypeNameShort4582 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4582", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4585 is present in both this family and MenuString.
        /// </summary>
        public static string LoopUnitTypeNameShort4585 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4585", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4601, 4610, 4614 and 4645 have short type names but no MenuString counterparts.
        /// </summary>
        public static string LoopUnitTypeNameShort4601 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4601", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4610 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4610", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4614 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4614", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4621 and 4630 are the remaining suffixes in this family that also carry a
        /// LoopUnitShortString property.
        /// </summary>
        public static string LoopUnitTypeNameShort4621 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4621", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4630 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4630", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort4645 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort4645", resourceCulture);
            }
        }
        
        /// <summary>
        /// The short type name for the "i" form of 5400; there is no key for the plain number.
        /// </summary>
        public static string LoopUnitTypeNameShort5400i {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort5400i", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort5401i {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort5401i", resourceCulture);
            }
        }
        
        /// <summary>
        /// The 9901 to 9913 run is contiguous here, and all thirteen have MenuString counterparts.
        /// MenuString adds 9915, and neither family has 9914.
        /// </summary>
        public static string LoopUnitTypeNameShort9901 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9901", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9902 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9902", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9903 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9903", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9904 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9904", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9905 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9905", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9906 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9906", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9907 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9907", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9908 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9908", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9909 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9909", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9910 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9910", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9911 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9911", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9912 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9912", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShort9913 {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShort9913", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LoopUnitTypeNameShort family ends with named rather than numbered suffixes. AAFC and
        /// the two Aspect keys have MenuString partners. CODetector and ExitLight have none.
        /// </summary>
        public static string LoopUnitTypeNameShortAAFC {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShortAAFC", resourceCulture);
            }
        }
        
        /// <summary>
        /// Named suffixes are compared exactly, including letter case. By default ResourceManager
        /// does not ignore case, so a differently cased key returns null.
        /// </summary>
        public static string LoopUnitTypeNameShortAspectLazeer {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShortAspectLazeer", resourceCulture);
            }
        }
        
        public static string LoopUnitTypeNameShortAspectNitroGrizzle {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShortAspectNitroGrizzle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CODetector short name has no MenuStringCODetector property to pair with.
        /// </summary>
        public static string LoopUnitTypeNameShortCODetector {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShortCODetector", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExitLight also has no MenuString pair.
        /// </summary>
        public static string LoopUnitTypeNameShortExitLight {
            get {
                return ResourceManager.GetString("LoopUnitTypeNameShortExitLight", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unprefixed key. The GetString literal must keep this exact spelling, with no family
        /// prefix.
        /// </summary>
        public static string LoopViewer {
            get {
                return ResourceManager.GetString("LoopViewer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Single-word key. A caller that uses it as a level label depends on the exact key "Low",
        /// and no matching property with the opposite meaning exists among these properties.
        /// </summary>
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        /// <summary>
        /// The prefix here is the abbreviation "LU" rather than "LoopUnitTypeNameShort". No
        /// LoopUnitTypeNameShort2218 or MenuString2218 property exists, so this is the only key
        /// with 2218.
        /// </summary>
        public static string LU2218 {
            get {
                return ResourceManager.GetString("LU2218", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from LoopUnitTypeNameShort4418 and MenuString4418. The three can hold
        /// unrelated text despite the shared number.
        /// </summary>
        public static string LU4418NormalMode {
            get {
                return ResourceManager.GetString("LU4418NormalMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lower-case property name equals the key "mA". Changing it to PascalCase would also
        /// require renaming the resource entry, or the getter returns null.
        /// </summary>
        public static string mA {
            get {
                return ResourceManager.GetString("mA", resourceCulture);
            }
        }
        
        /// <summary>
        /// Upper-case key "MACID". It differs in case from any "MacId" spelling, and the default
        /// lookup treats those as different keys.
        /// </summary>
        public static string MACID {
            get {
                return ResourceManager.GetString("MACID", resourceCulture);
            }
        }
        
        public static string MainBoardVersion {
            get {
                return ResourceManager.GetString("MainBoardVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only label text. No minute value or delay is read or computed here.
        /// </summary>
        public static string MainPowerLossFaultDelayTimeMinutes {
            get {
                return ResourceManager.GetString("MainPowerLossFaultDelayTimeMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text of a label or option; the getter has no setting or state behind it.
        /// </summary>
        public static string MaintainAspectRatio {
            get {
                return ResourceManager.GetString("MaintainAspectRatio", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Manual", "ManualActivationOfTimeChannel" and "ManualActivationOnly" are three unrelated
        /// keys that share a prefix. Each is resolved on its own.
        /// </summary>
        public static string ManualActivationOfTimeChannel {
            get {
                return ResourceManager.GetString("ManualActivationOfTimeChannel", resourceCulture);
            }
        }
        
        public static string ManualActivationOnly {
            get {
                return ResourceManager.GetString("ManualActivationOnly", resourceCulture);
            }
        }
        
        /// <summary>
        /// Whether the returned text holds a composite format placeholder depends on the resource
        /// entry, not on this getter. If the entry is missing, the getter returns null, and passing
        /// that to string.Format throws ArgumentNullException.
        /// </summary>
        public static string Max_X_4583ExpansionBoardsAreAllowed {
            get {
                return ResourceManager.GetString("Max_X_4583ExpansionBoardsAreAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The general form of the expansion-board limit message. It is distinct from
        /// Max_X_4583ExpansionBoardsAreAllowed, and callers choose between the two keys themselves.
        /// </summary>
        public static string Max_X_ExpansionBoardsAreAllowed {
            get {
                return ResourceManager.GetString("Max_X_ExpansionBoardsAreAllowed", resourceCulture);
            }
        }
        
        public static string MaxConsumption {
            get {
                return ResourceManager.GetString("MaxConsumption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three keys share the MaxCurrentValueByUser stem: one with the calculated loop value, one
        /// for the loop alone, and one for validation. Each needs its own resource entry.
        /// </summary>
        public static string MaxCurrentValueByUserAndCalculatedValueInLoop {
            get {
                return ResourceManager.GetString("MaxCurrentValueByUserAndCalculatedValueInLoop", resourceCulture);
            }
        }
        
        public static string MaxCurrentValueByUserInLoop {
            get {
                return ResourceManager.GetString("MaxCurrentValueByUserInLoop", resourceCulture);
            }
        }
        
        public static string MaxCurrentValueByUserValidation {
            get {
                return ResourceManager.GetString("MaxCurrentValueByUserValidation", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxHeat and MaxSmoke are separate entries that sit apart in this listing.
        /// </summary>
        public static string MaxHeat {
            get {
                return ResourceManager.GetString("MaxHeat", resourceCulture);
            }
        }
        
        public static string MaximumCurrent {
            get {
                return ResourceManager.GetString("MaximumCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MaxNumberOf messages are plain lookups. No count or limit is enforced or stored
        /// here; the text is only returned.
        /// </summary>
        public static string MaxNumberOfFanPhaseFaultInputsReached {
            get {
                return ResourceManager.GetString("MaxNumberOfFanPhaseFaultInputsReached", resourceCulture);
            }
        }
        
        public static string MaxNumberOfGermanControlAndIndicatingPanels {
            get {
                return ResourceManager.GetString("MaxNumberOfGermanControlAndIndicatingPanels", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like Max_X_ExpansionBoardsAreAllowed, the name carries X, but any substitution is the
        /// caller's work on the returned string.
        /// </summary>
        public static string MaxNumberOfInputsIsX {
            get {
                return ResourceManager.GetString("MaxNumberOfInputsIsX", resourceCulture);
            }
        }
        
        public static string MaxNumberOfLoopUnitsHasBeenReachedForThisLoop {
            get {
                return ResourceManager.GetString("MaxNumberOfLoopUnitsHasBeenReachedForThisLoop", resourceCulture);
            }
        }
        
        public static string MaxNumberOfOutputGroupsIsReached {
            get {
                return ResourceManager.GetString("MaxNumberOfOutputGroupsIsReached", resourceCulture);
            }
        }
        
        /// <summary>
        /// The outputs counterpart of MaxNumberOfInputsIsX. It is a separate entry that can be
        /// localized independently.
        /// </summary>
        public static string MaxNumberOfOutputsIsX {
            get {
                return ResourceManager.GetString("MaxNumberOfOutputsIsX", resourceCulture);
            }
        }
        
        public static string MaxNumberOfSubPanels {
            get {
                return ResourceManager.GetString("MaxNumberOfSubPanels", resourceCulture);
            }
        }
        
        public static string MaxNumberOfWebserversIsX {
            get {
                return ResourceManager.GetString("MaxNumberOfWebserversIsX", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxResistanceCOMLoop and MaxSBResistanceCOMLoop differ only by "SB" inside the key. A
        /// typo there silently resolves to the other entry or to null.
        /// </summary>
        public static string MaxResistanceCOMLoop {
            get {
                return ResourceManager.GetString("MaxResistanceCOMLoop", resourceCulture);
            }
        }
        
        public static string MaxSBResistanceCOMLoop {
            get {
                return ResourceManager.GetString("MaxSBResistanceCOMLoop", resourceCulture);
            }
        }
        
        public static string MaxSmoke {
            get {
                return ResourceManager.GetString("MaxSmoke", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here X sits without underscores after "Max", unlike "Max_X_" above. Keys follow no
        /// single pattern, so each must be copied exactly.
        /// </summary>
        public static string MaxXInterlockingPerControlUnit {
            get {
                return ResourceManager.GetString("MaxXInterlockingPerControlUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MenuString family starts at 2300. It has no 12xx entries, so the short type names
        /// for 1200 to 1210 have no menu text properties in this class.
        /// </summary>
        public static string MenuString2300 {
            get {
                return ResourceManager.GetString("MenuString2300", resourceCulture);
            }
        }
        
        public static string MenuString2304 {
            get {
                return ResourceManager.GetString("MenuString2304", resourceCulture);
            }
        }
        
        public static string MenuString2330 {
            get {
                return ResourceManager.GetString("MenuString2330", resourceCulture);
            }
        }
        
        public static string MenuString2333 {
            get {
                return ResourceManager.GetString("MenuString2333", resourceCulture);
            }
        }
        
        public static string MenuString2340_2341 {
            get {
                return ResourceManager.GetString("MenuString2340_2341", resourceCulture);
            }
        }
        
        public static string MenuString2821 {
            get {
                return ResourceManager.GetString("MenuString2821", resourceCulture);
            }
        }
        
        /// <summary>
        /// 2840 exists only as a MenuString. No LoopUnitTypeNameShort2840 property exists.
        /// </summary>
        public static string MenuString2840 {
            get {
                return ResourceManager.GetString("MenuString2840", resourceCulture);
            }
        }
        
        public static string MenuString3308 {
            get {
                return ResourceManager.GetString("MenuString3308", resourceCulture);
            }
        }
        
        public static string MenuString3333 {
            get {
                return ResourceManager.GetString("MenuString3333", resourceCulture);
            }
        }
        
        public static string MenuString3361 {
            get {
                return ResourceManager.GetString("MenuString3361", resourceCulture);
            }
        }
        
        public static string MenuString3361FC {
            get {
                return ResourceManager.GetString("MenuString3361FC", resourceCulture);
            }
        }
        
        public static string MenuString3364 {
            get {
                return ResourceManager.GetString("MenuString3364", resourceCulture);
            }
        }
        
        public static string MenuString3366 {
            get {
                return ResourceManager.GetString("MenuString3366", resourceCulture);
            }
        }
        
        public static string MenuString3377 {
            get {
                return ResourceManager.GetString("MenuString3377", resourceCulture);
            }
        }
        
        public static string MenuString3378 {
            get {
                return ResourceManager.GetString("MenuString3378", resourceCulture);
            }
        }
        
        public static string MenuString3379 {
            get {
                return ResourceManager.GetString("MenuString3379", resourceCulture);
            }
        }
        
        public static string MenuString4300 {
            get {
                return ResourceManager.GetString("MenuString4300", resourceCulture);
            }
        }
        
        public static string MenuString4301 {
            get {
                return ResourceManager.GetString("MenuString4301", resourceCulture);
            }
        }
        
        /// <summary>
        /// MenuString4364 has no short type name partner. It is not the same key as MenuString3364
        /// above.
        /// </summary>
        public static string MenuString4364 {
            get {
                return ResourceManager.GetString("MenuString4364", resourceCulture);
            }
        }
        
        public static string MenuString4380 {
            get {
                return ResourceManager.GetString("MenuString4380", resourceCulture);
            }
        }
        
        public static string MenuString4381 {
            get {
                return ResourceManager.GetString("MenuString4381", resourceCulture);
            }
        }
        
        public static string MenuString4383 {
            get {
                return ResourceManager.GetString("MenuString4383", resourceCulture);
            }
        }
        
        public static string MenuString4400 {
            get {
                return ResourceManager.GetString("MenuString4400", resourceCulture);
            }
        }
        
        /// <summary>
        /// The menu "i" variant of 4400, separate from MenuString4400.
        /// </summary>
        public static string MenuString4400i {
            get {
                return ResourceManager.GetString("MenuString4400i", resourceCulture);
            }
        }
        
        public static string MenuString4401 {
            get {
                return ResourceManager.GetString("MenuString4401", resourceCulture);
            }
        }
        
        public static string MenuString4401i {
            get {
                return ResourceManager.GetString("MenuString4401i", resourceCulture);
            }
        }
        
        public static string MenuString4415 {
            get {
                return ResourceManager.GetString("MenuString4415", resourceCulture);
            }
        }
        
        public static string MenuString4418 {
            get {
                return ResourceManager.GetString("MenuString4418", resourceCulture);
            }
        }
        
        public static string MenuString4433 {
            get {
                return ResourceManager.GetString("MenuString4433", resourceCulture);
            }
        }
        
        /// <summary>
        /// 4445 is another suffix with menu text but no short type name.
        /// </summary>
        public static string MenuString4445 {
            get {
                return ResourceManager.GetString("MenuString4445", resourceCulture);
            }
        }
        
        public static string MenuString4460 {
            get {
                return ResourceManager.GetString("MenuString4460", resourceCulture);
            }
        }
        
        public static string MenuString4461 {
            get {
                return ResourceManager.GetString("MenuString4461", resourceCulture);
            }
        }
        
        public static string MenuString4461FC {
            get {
                return ResourceManager.GetString("MenuString4461FC", resourceCulture);
            }
        }
        
        public static string MenuString4462 {
            get {
                return ResourceManager.GetString("MenuString4462", resourceCulture);
            }
        }
        
        public static string MenuString4464 {
            get {
                return ResourceManager.GetString("MenuString4464", resourceCulture);
            }
        }
        
        public static string MenuString4466 {
            get {
                return ResourceManager.GetString("MenuString4466", resourceCulture);
            }
        }
        
        public static string MenuString4471 {
            get {
                return ResourceManager.GetString("MenuString4471", resourceCulture);
            }
        }
        
        public static string MenuString4477 {
            get {
                return ResourceManager.GetString("MenuString4477", resourceCulture);
            }
        }
        
        public static string MenuString4479 {
            get {
                return ResourceManager.GetString("MenuString4479", resourceCulture);
            }
        }
        
        public static string MenuString4480 {
            get {
                return ResourceManager.GetString("MenuString4480", resourceCulture);
            }
        }
        
        public static string MenuString4482 {
            get {
                return ResourceManager.GetString("MenuString4482", resourceCulture);
            }
        }
        
        public static string MenuString4483 {
            get {
                return ResourceManager.GetString("MenuString4483", resourceCulture);
            }
        }
        
        public static string MenuString4487 {
            get {
                return ResourceManager.GetString("MenuString4487", resourceCulture);
            }
        }
        
        /// <summary>
        /// MenuString4583 pairs with no LoopUnitTypeNameShort4583. The short type name family has
        /// 4582 instead. 4583 also appears in MenuStringAddIOExp4583 and
        /// Max_X_4583ExpansionBoardsAreAllowed, which are separate keys.
        /// </summary>
        public static string MenuString4583 {
            get {
                return ResourceManager.GetString("MenuString4583", resourceCulture);
            }
        }
        
        public static string MenuString4585 {
            get {
                return ResourceManager.GetString("MenuString4585", resourceCulture);
            }
        }
        
        public static string MenuString4621 {
            get {
                return ResourceManager.GetString("MenuString4621", resourceCulture);
            }
        }
        
        public static string MenuString4630 {
            get {
                return ResourceManager.GetString("MenuString4630", resourceCulture);
            }
        }
        
        public static string MenuString5400i {
            get {
                return ResourceManager.GetString("MenuString5400i", resourceCulture);
            }
        }
        
        public static string MenuString5401i {
            get {
                return ResourceManager.GetString("MenuString5401i", resourceCulture);
            }
        }
        
        /// <summary>
        /// MenuString9901 to 9913 mirror the short type names one for one.
        /// </summary>
        public static string MenuString9901 {
            get {
                return ResourceManager.GetString("MenuString9901", resourceCulture);
            }
        }
        
        public static string MenuString9902 {
            get {
                return ResourceManager.GetString("MenuString9902", resourceCulture);
            }
        }
        
        public static string MenuString9903 {
            get {
                return ResourceManager.GetString("MenuString9903", resourceCulture);
            }
        }
        
        public static string MenuString9904 {
            get {
                return ResourceManager.GetString("MenuString9904", resourceCulture);
            }
        }
        
        public static string MenuString9905 {
            get {
                return ResourceManager.GetString("MenuString9905", resourceCulture);
            }
        }
        
        public static string MenuString9906 {
            get {
                return ResourceManager.GetString("MenuString9906", resourceCulture);
            }
        }
        
        public static string MenuString9907 {
            get {
                return ResourceManager.GetString("MenuString9907", resourceCulture);
            }
        }
        
        public static string MenuString9908 {
            get {
                return ResourceManager.GetString("MenuString9908", resourceCulture);
            }
        }
        
        public static string MenuString9909 {
            get {
                return ResourceManager.GetString("MenuString9909", resourceCulture);
            }
        }
        
        public static string MenuString9910 {
            get {
                return ResourceManager.GetString("MenuString9910", resourceCulture);
            }
        }
        
        public static string MenuString9911 {
            get {
                return ResourceManager.GetString("MenuString9911", resourceCulture);
            }
        }
        
        public static string MenuString9912 {
            get {
                return ResourceManager.GetString("MenuString9912", resourceCulture);
            }
        }
        
        public static string MenuString9913 {
            get {
                return ResourceManager.GetString("MenuString9913", resourceCulture);
            }
        }
        
        /// <summary>
        /// 9915 is the only 99xx suffix without a LoopUnitTypeNameShort property, and 9914 has
        /// neither.
        /// </summary>
        public static string MenuString9915 {
            get {
                return ResourceManager.GetString("MenuString9915", resourceCulture);
            }
        }
        
        /// <summary>
        /// The named suffix AAFC matches LoopUnitTypeNameShortAAFC. The next two Aspect keys pair
        /// the same way.
        /// </summary>
        public static string MenuStringAAFC {
            get {
                return ResourceManager.GetString("MenuStringAAFC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MenuStringAdd entries are keyed by action names rather than unit suffixes.
        /// AddControlUnit and AddControlUnit5012 are two independent entries.
        /// </summary>
        public static string MenuStringAddControlUnit {
            get {
                return ResourceManager.GetString("MenuStringAddControlUnit", resourceCulture);
            }
        }
        
        public static string MenuStringAddControlUnit5012 {
            get {
                return ResourceManager.GetString("MenuStringAddControlUnit5012", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "DET" and "RE" prefixes are part of the keys. MenuStringAddDET84580 and
        /// MenuStringAddRE84581 are spelled differently, so each must match its entry exactly.
        /// </summary>
        public static string MenuStringAddDET84580 {
            get {
                return ResourceManager.GetString("MenuStringAddDET84580", resourceCulture);
            }
        }
        
        public static string MenuStringAddDisplayUnit {
            get {
                return ResourceManager.GetString("MenuStringAddDisplayUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three display-unit keys: plain, 5050, and 5054GeneralControlPanel. The long suffix is
        /// one unbroken key.
        /// </summary>
        public static string MenuStringAddDisplayUnit5050 {
            get {
                return ResourceManager.GetString("MenuStringAddDisplayUnit5050", resourceCulture);
            }
        }
        
        public static string MenuStringAddDisplayUnit5054GeneralControlPanel {
            get {
                return ResourceManager.GetString("MenuStringAddDisplayUnit5054GeneralControlPanel", resourceCulture);
            }
        }
        
        public static string MenuStringAddEvacuateInput {
            get {
                return ResourceManager.GetString("MenuStringAddEvacuateInput", resourceCulture);
            }
        }
        
        public static string MenuStringAddFan {
            get {
                return ResourceManager.GetString("MenuStringAddFan", resourceCulture);
            }
        }
        
        public static string MenuStringAddFanControl {
            get {
                return ResourceManager.GetString("MenuStringAddFanControl", resourceCulture);
            }
        }
        
        public static string MenuStringAddGeneric {
            get {
                return ResourceManager.GetString("MenuStringAddGeneric", resourceCulture);
            }
        }
        
        public static string MenuStringAddInput {
            get {
                return ResourceManager.GetString("MenuStringAddInput", resourceCulture);
            }
        }
        
        public static string MenuStringAddInterlockingCombination {
            get {
                return ResourceManager.GetString("MenuStringAddInterlockingCombination", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the 4583 number with MenuString4583 and
        /// Max_X_4583ExpansionBoardsAreAllowed, but each of the three is looked up on its own.
        /// </summary>
        public static string MenuStringAddIOExp4583 {
            get {
                return ResourceManager.GetString("MenuStringAddIOExp4583", resourceCulture);
            }
        }
        
        public static string MenuStringAddIOMatrixBoard {
            get {
                return ResourceManager.GetString("MenuStringAddIOMatrixBoard", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from MenuStringAddIOMatrixBoard. A missing "FromTemplate" entry returns null
        /// even when the plain entry resolves.
        /// </summary>
        public static string MenuStringAddIOMatrixBoardFromTemplate {
            get {
                return ResourceManager.GetString("MenuStringAddIOMatrixBoardFromTemplate", resourceCulture);
            }
        }
        
        public static string MenuStringAddLoopUnit {
            get {
                return ResourceManager.GetString("MenuStringAddLoopUnit", resourceCulture);
            }
        }
        
        public static string MenuStringAddOutput {
            get {
                return ResourceManager.GetString("MenuStringAddOutput", resourceCulture);
            }
        }
        
        public static string MenuStringAddOutputGroupController {
            get {
                return ResourceManager.GetString("MenuStringAddOutputGroupController", resourceCulture);
            }
        }
        
        public static string MenuStringAddRE84581 {
            get {
                return ResourceManager.GetString("MenuStringAddRE84581", resourceCulture);
            }
        }
        
        public static string MenuStringAddWebserver {
            get {
                return ResourceManager.GetString("MenuStringAddWebserver", resourceCulture);
            }
        }
        
        public static string MenuStringAddZoneControl {
            get {
                return ResourceManager.GetString("MenuStringAddZoneControl", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys for menu group headings such as AdvancedFunctions and AlarmAlgorithms follow the
        /// same lookup with no extra logic.
        /// </summary>
        public static string MenuStringAdvancedFunctions {
            get {
                return ResourceManager.GetString("MenuStringAdvancedFunctions", resourceCulture);
            }
        }
        
        public static string MenuStringAlarmAlgorithms {
            get {
                return ResourceManager.GetString("MenuStringAlarmAlgorithms", resourceCulture);
            }
        }
        
        public static string MenuStringAspectLazeer {
            get {
                return ResourceManager.GetString("MenuStringAspectLazeer", resourceCulture);
            }
        }
        
        public static string MenuStringAspectNitroGrizzle {
            get {
                return ResourceManager.GetString("MenuStringAspectNitroGrizzle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property in the listing. Like the rest, it returns null rather than throwing when
        /// only the key is absent.
        /// </summary>
        public static string MenuStringAutoAddress {
            get {
                return ResourceManager.GetString("MenuStringAutoAddress", resourceCulture);
            }
        }
    }
}
