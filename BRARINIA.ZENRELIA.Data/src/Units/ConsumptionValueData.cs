/*
 * Holds one ConsumptionUnit for each listed entry and maps the whole set to and from XML under a
 * consumptionvaluedata root element. XmlSerializer creates the object through the empty public
 * constructor, then fills each property from the element named in its XmlElement attribute. The
 * backing fields are the only state, and setters just store values. PropertyChanged fires only
 * when some caller invokes NotifyPropertyChanged with a property name. Serialization writes the
 * elements in the order the properties are declared here, so the declaration order is also the
 * element order in every saved file.
 */
namespace BRARINIA.ZENRELIA.Data.Units {
  /* NOTE:
   * THE ORDER OF THE MEMBER-FIELDS IS IMPORTANT! 
   * If you need to insert a new MCP, in order to keep the compatibility (those who already use earlier projects with other MCPs!) 
   * you always have to add the new MCP NOT in the middle, instead add it to the END OF THE LIST!
   * 
   * For new member fields use this syntax for better view of all MCPs
   * 
   * ItemType Name
   * {
   * get{return _name;}
   * set{_name=value;}
   * }
   */

  #region Using Directives

  using System.Xml.Serialization;
  using System.ComponentModel;

  #endregion

  /// <summary>
  /// XmlRoot fixes the root tag name apart from the class name, so renaming the class does not
  /// change the root element that XmlSerializer writes or expects.
  /// </summary>
  [System.Serializable()]
  [XmlRoot("consumptionvaluedata")]
  public class ConsumptionValueData : INotifyPropertyChanged {
    /// <summary>
    /// Holds the handlers that NotifyPropertyChanged calls; it stays null until the first handler
    /// is attached.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with propName as the changed property, for example
    /// NotifyPropertyChanged("FBP") after assigning FBP. The name is passed through unchecked, so a
    /// misspelt name reaches listeners unchanged. None of the setters in this class call it, so
    /// code that assigns a property must call it to inform listeners.
    /// </summary>
    public void NotifyPropertyChanged(string propName) {
      // The null test skips raising when nothing is subscribed, since invoking a null delegate
      // would throw a NullReferenceException.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propName));
    }

    /// <summary>
    /// Every ConsumptionUnit entry follows this pattern: a private field, a public property and an
    /// XmlElement name. If the element is absent from the input, the property stays null after
    /// deserialization. A null property is left out of the output, since XmlElement defaults to
    /// IsNullable false.
    /// </summary>
    private ConsumptionUnit _AMD4300;
    /// <summary>
    /// The attribute string, not the C# name, is the tag in the file. Changing it makes earlier
    /// saved data load as null for this entry, because the old tag no longer matches.
    /// </summary>
    [XmlElement("AMD4300")]
    public ConsumptionUnit AMD4300 {
      get { return _AMD4300; }
      set { _AMD4300 = value; }
    }

    private ConsumptionUnit _OPT4301;
    [XmlElement("OPT4301")]
    public ConsumptionUnit OPT4301 {
      get { return _OPT4301; }
      set { _OPT4301 = value; }
    }

    /// <summary>
    /// A name joining numbers with underscores, such as AHD3308_3309, is still one element holding
    /// a single ConsumptionUnit, not one element per number.
    /// </summary>
    private ConsumptionUnit _AHD3308_3309;
    [XmlElement("AHD3308_3309")]
    public ConsumptionUnit AHD3308_3309 {
      get { return _AHD3308_3309; }
      set { _AHD3308_3309 = value; }
    }

    private ConsumptionUnit _MCP3333;
    [XmlElement("MCP3333")]
    public ConsumptionUnit MCP3333 {
      get { return _MCP3333; }
      set { _MCP3333 = value; }
    }

    private ConsumptionUnit _IO3361;
    [XmlElement("IO3361")]
    public ConsumptionUnit IO3361 {
      get { return _IO3361; }
      set { _IO3361 = value; }
    }

    private ConsumptionUnit _AVO3364;
    [XmlElement("AVO3364")]
    public ConsumptionUnit AVO3364 {
      get { return _AVO3364; }
      set { _AVO3364 = value; }
    }

    private ConsumptionUnit _AEP3366;
    [XmlElement("AEP3366")]
    public ConsumptionUnit AEP3366 {
      get { return _AEP3366; }
      set { _AEP3366 = value; }
    }

    private ConsumptionUnit _ASI3377;
    [XmlElement("ASI3377")]
    public ConsumptionUnit ASI3377 {
      get { return _ASI3377; }
      set { _ASI3377 = value; }
    }

    private ConsumptionUnit _ASB3378;
    [XmlElement("ASB3378")]
    public ConsumptionUnit ASB3378 {
      get { return _ASB3378; }
      set { _ASB3378 = value; }
    }

    private ConsumptionUnit _ASB3379;
    [XmlElement("ASB3379")]
    public ConsumptionUnit ASB3379 {
      get { return _ASB3379; }
      set { _ASB3379 = value; }
    }

    private ConsumptionUnit _SCI4313;
    [XmlElement("SCI4313")]
    public ConsumptionUnit SCI4313 {
      get { return _SCI4313; }
      set { _SCI4313 = value; }
    }

    private ConsumptionUnit _AB4380;
    [XmlElement("AB4380")]
    public ConsumptionUnit AB4380 {
      get { return _AB4380; }
      set { _AB4380 = value; }
    }

    private ConsumptionUnit _ELI4383;
    [XmlElement("ELI4383")]
    public ConsumptionUnit ELI4383 {
      get { return _ELI4383; }
      set { _ELI4383 = value; }
    }

    private ConsumptionUnit _IOM4582;
    [XmlElement("IOM4582")]
    public ConsumptionUnit IOM4582 {
      get { return _IOM4582; }
      set { _IOM4582 = value; }
    }

    /// <summary>
    /// IO3361FC is its own element with its own field, so it is stored and loaded independently of
    /// IO3361.
    /// </summary>
    private ConsumptionUnit _IO3361FC;
    [XmlElement("IO3361FC")]
    public ConsumptionUnit IO3361FC {
      get { return _IO3361FC; }
      set { _IO3361FC = value; }
    }

    /// <summary>
    /// ZI2226_2335_2821 joins three numbers but, like the other joined names, maps to one element
    /// and one ConsumptionUnit.
    /// </summary>
    private ConsumptionUnit _ZI2226_2335_2821;
    [XmlElement("ZI2226_2335_2821")]
    public ConsumptionUnit ZI2226_2335_2821 {
      get { return _ZI2226_2335_2821; }
      set { _ZI2226_2335_2821 = value; }
    }

    private ConsumptionUnit _MCP2333;
    [XmlElement("MCP2333")]
    public ConsumptionUnit MCP2333 {
      get { return _MCP2333; }
      set { _MCP2333 = value; }
    }

    private ConsumptionUnit _AHD2340_2341;
    [XmlElement("AHD2340_2341")]
    public ConsumptionUnit AHD2340_2341 { 
      get { return _AHD2340_2341; }
      set { _AHD2340_2341 = value; }
    }

    private ConsumptionUnit _ION2300;
    [XmlElement("ION2300")]
    public ConsumptionUnit ION2300 {
      get { return _ION2300; }
      set { _ION2300 = value; }
    }

    private ConsumptionUnit _OPT2304;
    [XmlElement("OPT2304")]
    public ConsumptionUnit OPT2304 {
      get { return _OPT2304; }
      set { _OPT2304 = value; }
    }

    private ConsumptionUnit _MCP4433_4439;
    [XmlElement("MCP4433_4439")]
    public ConsumptionUnit MCP4433_4439 {
      get { return _MCP4433_4439; }
      set { _MCP4433_4439 = value; }
    }

    private ConsumptionUnit _ASI4477;
    [XmlElement("ASI4477")]
    public ConsumptionUnit ASI4477 {
      get { return _ASI4477; }
      set { _ASI4477 = value; }
    }

    private ConsumptionUnit _AMD4400;
    [XmlElement("AMD4400")]
    public ConsumptionUnit AMD4400 {
      get { return _AMD4400; }
      set { _AMD4400 = value; }
    }

    private ConsumptionUnit _OPT4401;
    [XmlElement("OPT4401")]
    public ConsumptionUnit OPT4401 {
      get { return _OPT4401; }
      set { _OPT4401 = value; }
    }

    private ConsumptionUnit _ADB2330;
    [XmlElement("ADB2330")]
    public ConsumptionUnit ADB2330 {
      get { return _ADB2330; }
      set { _ADB2330 = value; }
    }

    private ConsumptionUnit _AMDCO4402;
    [XmlElement("AMDCO4402")]
    public ConsumptionUnit AMDCO4402 {
      get { return _AMDCO4402; }
      set { _AMDCO4402 = value; }
    }

    private ConsumptionUnit _CustomizedIO_1;
    [XmlElement("CustomizedIO_1")]
    public ConsumptionUnit CustomizedIO_1 {
      get { return _CustomizedIO_1; }
      set { _CustomizedIO_1 = value; }
    }

    /// <summary>
    /// AE2010_LP and AE2010_NGP share a prefix but are separate elements backed by separate fields.
    /// </summary>
    private ConsumptionUnit _AE2010_LP;
    [XmlElement("AE2010_LP")]
    public ConsumptionUnit AE2010_LP {
      get { return _AE2010_LP; }
      set { _AE2010_LP = value; }
    }

    private ConsumptionUnit _AE2010_NGP;
    [XmlElement("AE2010_NGP")]
    public ConsumptionUnit AE2010_NGP {
      get { return _AE2010_NGP; }
      set { _AE2010_NGP = value; }
    }

    private ConsumptionUnit _WBS4620;
    [XmlElement("WBS4620")]
    public ConsumptionUnit WBS4620 {
      get { return _WBS4620; }
      set { _WBS4620 = value; }
    }

    private ConsumptionUnit _WSD4611;
    [XmlElement("WSD4611")]
    public ConsumptionUnit WSD4611 {
      get { return _WSD4611; }
      set { _WSD4611 = value; }
    }

    private ConsumptionUnit _LAAU;
    [XmlElement("LAAU")]
    public ConsumptionUnit LAAU {
      get { return _LAAU; }
      set { _LAAU = value; }
    }

    private ConsumptionUnit _EBL128;
    [XmlElement("EBL128")]
    public ConsumptionUnit EBL128 {
      get { return _EBL128; }
      set { _EBL128 = value; }
    }

    private ConsumptionUnit _EBLOne_BASE;
    [XmlElement("EBLOne_BASE")]
    public ConsumptionUnit EBLOne_BASE {
      get { return _EBLOne_BASE; }
      set { _EBLOne_BASE = value; }
    }
    
    private ConsumptionUnit _EBL512G3_BASE;
    [XmlElement("EBL512G3_BASE")]
    public ConsumptionUnit EBL512G3_BASE {
      get { return _EBL512G3_BASE; }
      set { _EBL512G3_BASE = value; }
    }

    private ConsumptionUnit _EBL512G3_MMI;
    [XmlElement("EBL512G3_MMI")]
    public ConsumptionUnit EBL512G3_MMI {
      get { return _EBL512G3_MMI; }
      set { _EBL512G3_MMI = value; }
    }

    private ConsumptionUnit _EBL512G3_PRINTER;
    [XmlElement("EBL512G3_PRINTER")]
    public ConsumptionUnit EBL512G3_PRINTER {
      get { return _EBL512G3_PRINTER; }
      set { _EBL512G3_PRINTER = value; }
    }

    /// <summary>
    /// The EBL512G3 entries form two parallel sets, BASE, MMI and PRINTER, one set with 5012 in the
    /// tag and one without. Each of the six is its own element.
    /// </summary>
    private ConsumptionUnit _EBL512G3_5012_BASE;
    [XmlElement("EBL512G3_5012_BASE")]
    public ConsumptionUnit EBL512G3_5012_BASE {
      get { return _EBL512G3_5012_BASE; }
      set { _EBL512G3_5012_BASE = value; }
    }

    /// <summary>
    /// The XmlElement name decides the tag, so this property, EBL512G3_5015_MMI, reads and writes
    /// EBL512G3_5012_MMI elements. Renaming the property leaves the file format unchanged, while
    /// editing the attribute string would not.
    /// </summary>
    private ConsumptionUnit _EBL512G3_5012_MMI;
    [XmlElement("EBL512G3_5012_MMI")]
    public ConsumptionUnit EBL512G3_5015_MMI {
      get { return _EBL512G3_5012_MMI; }
      set { _EBL512G3_5012_MMI = value; }
    }

    private ConsumptionUnit _EBL512G3_5012_PRINTER;
    [XmlElement("EBL512G3_5012_PRINTER")]
    public ConsumptionUnit EBL512G3_5012_PRINTER {
      get { return _EBL512G3_5012_PRINTER; }
      set { _EBL512G3_5012_PRINTER = value; }
    }

    private ConsumptionUnit _TLON5090;
    [XmlElement("TLON5090")]
    public ConsumptionUnit TLON5090 {
      get { return _TLON5090; }
      set { _TLON5090 = value; }
    }

    private ConsumptionUnit _DET4580;
    [XmlElement("DET4580")]
    public ConsumptionUnit DET4580 {
      get { return _DET4580; }
      set { _DET4580 = value; }
    }

    /// <summary>
    /// DETLINE_R and DETLINE_C differ only in the suffix and are stored as two independent
    /// elements.
    /// </summary>
    private ConsumptionUnit _DETLINE_R;
    [XmlElement("DETLINE_R")]
    public ConsumptionUnit DETLINE_R {
      get { return _DETLINE_R; }
      set { _DETLINE_R = value; }
    }

    private ConsumptionUnit _DETLINE_C;
    [XmlElement("DETLINE_C")]
    public ConsumptionUnit DETLINE_C {
      get { return _DETLINE_C; }
      set { _DETLINE_C = value; }
    }

    private ConsumptionUnit _RE4581;
    [XmlElement("RE4581")]
    public ConsumptionUnit RE4581 {
      get { return _RE4581; }
      set { _RE4581 = value; }
    }

    private ConsumptionUnit _GFBP4583;
    [XmlElement("GFBP4583")]
    public ConsumptionUnit GFBP4583 {
      get { return _GFBP4583; }
      set { _GFBP4583 = value; }
    }

    /// <summary>
    /// Element names need not contain a number; Webserver, AAU, EPU and FBP follow the same field,
    /// property and attribute pattern as the numbered entries.
    /// </summary>
    private ConsumptionUnit _Webserver;
    [XmlElement("Webserver")]
    public ConsumptionUnit Webserver {
      get { return _Webserver; }
      set { _Webserver = value; }
    }

    private ConsumptionUnit _Gateway5088;
    [XmlElement("Gateway5088")]
    public ConsumptionUnit Gateway5088 {
      get { return _Gateway5088; }
      set { _Gateway5088 = value; }
    }

    private ConsumptionUnit _DU5050;
    [XmlElement("DU5050")]
    public ConsumptionUnit DU5050 {
      get { return _DU5050; }
      set { _DU5050 = value; }
    }

    private ConsumptionUnit _AAU;
    [XmlElement("AAU")]
    public ConsumptionUnit AAU {
      get { return _AAU; }
      set { _AAU = value; }
    }

    private ConsumptionUnit _EPU;
    [XmlElement("EPU")]
    public ConsumptionUnit EPU {
      get { return _EPU; }
      set { _EPU = value; }
    }

    private ConsumptionUnit _FBP;
    [XmlElement("FBP")]
    public ConsumptionUnit FBP {
      get { return _FBP; }
      set { _FBP = value; }
    }

    private ConsumptionUnit _FBP_Printer;
    [XmlElement("FBP_Printer")]
    public ConsumptionUnit FBP_Printer {
      get { return _FBP_Printer; }
      set { _FBP_Printer = value; }
    }

    /// <summary>
    /// The five German entries are distinct tags. The FATKY and FATS suffixes separate the last two
    /// from GermanControlAndIndicatingPanel, and each has its own field.
    /// </summary>
    private ConsumptionUnit _GermanControlPanel;
    [XmlElement("GermanControlPanel")]
    public ConsumptionUnit GermanControlPanel {
      get { return _GermanControlPanel; }
      set { _GermanControlPanel = value; }
    }

    private ConsumptionUnit _GermanIndicatingPanel;
    [XmlElement("GermanIndicatingPanel")]
    public ConsumptionUnit GermanIndicatingPanel {
      get { return _GermanIndicatingPanel; }
      set { _GermanIndicatingPanel = value; }
    }

    private ConsumptionUnit _GermanControlAndIndicatingPanel;
    [XmlElement("GermanControlAndIndicatingPanel")]
    public ConsumptionUnit GermanControlAndIndicatingPanel {
      get { return _GermanControlAndIndicatingPanel; }
      set { _GermanControlAndIndicatingPanel = value; }
    }

    private ConsumptionUnit _GermanControlAndIndicatingPanelFATKY;
    [XmlElement("GermanControlAndIndicatingPanelFATKY")]
    public ConsumptionUnit GermanControlAndIndicatingPanelFATKY {
      get { return _GermanControlAndIndicatingPanelFATKY; }
      set { _GermanControlAndIndicatingPanelFATKY = value; }
    }

    private ConsumptionUnit _GermanControlAndIndicatingPanelFATS;
    [XmlElement("GermanControlAndIndicatingPanelFATS")]
    public ConsumptionUnit GermanControlAndIndicatingPanelFATS {
      get { return _GermanControlAndIndicatingPanelFATS; }
      set { _GermanControlAndIndicatingPanelFATS = value; }
    }

    private ConsumptionUnit _SwissIFAM;
    [XmlElement("SwissIFAM")]
    public ConsumptionUnit SwissIFAM {
      get { return _SwissIFAM; }
      set { _SwissIFAM = value; }
    }

    /// <summary>
    /// AustrianFBP is the last declared property, so it is the last element written. Under the
    /// ordering rule above, a new entry belongs after it and before the constructor.
    /// </summary>
    private ConsumptionUnit _AustrianFBP;
    [XmlElement("AustrianFBP")]
    public ConsumptionUnit AustrianFBP {
      get { return _AustrianFBP; }
      set { _AustrianFBP = value; }
    }

    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create instances. It leaves
    /// every property null, so code using a new or partly loaded object must null-check each entry
    /// before reading its ConsumptionUnit.
    /// </summary>
    public ConsumptionValueData() { }
  }
}
