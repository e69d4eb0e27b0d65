/*
 * Exposes the embedded JISX0208 byte resource through a lazily created ResourceManager. An
 * optional culture override applies to every lookup. Convert's JIS X 0208 routines read that array
 * as consecutive 6-byte records.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable {
    /// <summary>
    ///   一個強型別的資源類別，用於查詢當地語系化字串等等。
    /// </summary>
    // 此類別是自動產生的，透過像 ResGen 的工具或 Visual Studio。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，接著重新執行 ResGen
    // (使用 /str 選項)，或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Res {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Res() {
        }
        
        /// <summary>
        ///   傳回此類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on first access and cached in resourceMan, so later calls
                // reuse it. The base name must match the embedded resources name, or lookups
                // throw.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRARINIA.ZENRELIA.UnicodeCharacterTable.Res", typeof(Res).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用這個強型別資源類別，為所有資源查閱
        ///   覆寫目前執行緒的 CurrentUICulture 屬性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // The culture is null by default, which makes ResourceManager use the current
                // thread's CurrentUICulture.
                return resourceCulture;
            }
            set {
                // Setting this changes the culture for every later resource lookup in this class,
                // JISX0208 included.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Returns null if no resource named JISX0208 exists. Callers read it in 6-byte records,
        /// with the JIS code at offsets 2-3 and the character at offsets 4-5, read with
        /// BitConverter.ToUInt16.
        /// </summary>
        internal static byte[] JISX0208 {
            get {
                return ((byte[])(ResourceManager.GetObject("JISX0208", resourceCulture)));
            }
        }
    }
}
