/*
 * Represents either a web server or a gateway unit; Type decides its label, icon, property form,
 * context menu and how its address is found. Gateway addresses are looked up in a WEBUnitList by
 * matching HardwareId against each unit's serial, while the other types read CHIP.INI from the
 * unit's setting directory. Settings travel as a zip file: ReadWebserverUnit or
 * ReadDefaultWebserverUnit unpack it into a fresh folder named by a GUID and clear read-only
 * flags, WriteWebserverUnit zips that directory back into FileName, and RemoveWebserverUnit
 * deletes the folder. One of the read methods therefore has to run before the INI-based lookups
 * and before a write.
 */
using BRARINIA.ZENRELIA.EBLWeb.Utility;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
  public class WebserverUnit : EBLObject
  {
    /// <summary>
    /// Holds the paths for this instance; it starts at the global LocalDir and gets its own folder
    /// in the read methods.
    /// </summary>
    private MyLocal _myStorage;

    public UnitType Type { get; set; }
    public override string IdName
    {
      get
      {
        // Only WebServer1598 uses the web server pattern; Gateway5088, SubBoard and any other
        // value use the gateway pattern.
        switch (Type)
        {
          case UnitType.WebServer1598:
            return string.Format(Resources.IdNameWebServer, Id);
          case UnitType.Gateway5088:
          default:
            return string.Format(Resources.IdNameGateway, Id);
        }
      }
    }

    /// <summary>
    /// Compared against the serial of each listed unit; the value "00000" makes the lookups below
    /// return an empty string.
    /// </summary>
    public string HardwareId { get; set; } = string.Empty;

    public WebserverUnit() : base()
    {
      this.ExtraInit();
    }

    public WebserverUnit(string theName, uint theId, EBLObject theParent)
      : base(theName, theId, theParent)
    {
      this.ExtraInit();
    }

    private void ExtraInit()
    {
      this._myStorage = new MyLocal();
      this._myStorage.LocalDir = MyGlobal.LocalDir;
    }

    public enum UnitType
    {
      WebServer1598 = 0,
      Gateway5088 = 1,
      SubBoard = 2,
    };

    public string GetDeviceNameLnx()
    {
      // Every type other than Gateway5088 gets an empty string.
      if (this.Type != UnitType.Gateway5088)
      {
        return string.Empty;
      }

      if (this.HardwareId == "00000")
      {
        return string.Empty;
      }

      WEBUnitList list = new WEBUnitList();
      // The first listed unit whose serial equals HardwareId gives its project; with no match the
      // result is empty.
      list.Search(this.TreeNodeIdOffsetRelayOutput , true);
      foreach (WEBUnit item in list.fp_i4c_units)
      {
        if (item.serial == this.HardwareId)
        {
          return item.project;
        }
      }

      return string.Empty;
    }

    public string GetHostNameOrIP()
    {
      if (this.Type == UnitType.Gateway5088)
      {
        if (this.HardwareId == "00000")
        {
          return string.Empty;
        }

        WEBUnitList list = new WEBUnitList();
        list.Search(this.TreeNodeIdOffsetRelayOutput, true);
        foreach (WEBUnit item in list.fp_i4c_units)
        {
          if (item.serial == this.HardwareId)
          {
            return "http://" + item.ipaddress;
          }
        }

        return string.Empty;
      }
      else
      {
        string ipaddress = "";
        bool dhcp = false;
        string devicename = "";
        using (IniFileClass ini = new IniFileClass())
        {
          ini.OpenIniFile(_myStorage.SettingDir, "CHIP.INI");
          ipaddress = ini.GetKeyString("IP", "ADDRESS");
          // DHCP counts as on only when the value is exactly "1".
          dhcp = ini.GetKeyString("IP", "DHCP").Equals("1");
          devicename = ini.GetKeyString("DEVICE", "NAME");
        }

        return dhcp ? @"http://" + devicename : @"http://" + ipaddress;
      }
    }

    public string GetMachineConfigURL()
    {
      if (this.Type == UnitType.Gateway5088)
      {
        WEBUnitList list = new WEBUnitList();
        list.Search(this.TreeNodeIdOffsetSupervisedOutput, true);
        foreach (WEBUnit item in list.fp_i4c_units)
        {
          if (item.serial == this.HardwareId)
          {
            // Uses https and appends /machine_config to the matching unit's IP address;
            // non-gateway types get an empty string.
            return "https://" + item.ipaddress + @"/machine_config";
          }
        }

        return string.Empty;
      }

      return string.Empty;
    }

    public override int TreeViewImageListIndex
    {
      get
      {
        // Only WebServer1598 has its own icon; every other type shares the second one.
        return this.Type == UnitType.WebServer1598 ? 34 : 61;
      }
    }

    public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
    {
      if (this.Type == UnitType.WebServer1598)
      {
        F.CreateWebserverUnitPropertyForm(Document, this, Parameters).ShowDialog();
      }
      else
      {
        // For every type except WebServer1598, a Yes from the property form opens the setup wizard
        // right after it.
        if (F.CreateGateway5088PropertyForm(Document, this, Parameters).ShowDialog() == DialogResult.Yes)
        {
          F.CreateGateway5088SetupWizardForm(Document, this, Parameters).ShowDialog();
        }
      }   
    }

    public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
    {
      if (this.Type == UnitType.WebServer1598)
      {
        return F.GetWebserverUnitContextMenu(this);
      }
      else
      {
        return F.GetGateway5088ContextMenu(this);
      }
    }

    public string LocalDir 
    { 
      get
      {
        return _myStorage.LocalDir;
      }
      set
      {
        // Passes straight through to the storage object; the read methods use this setter to move
        // the instance to its new folder.
        _myStorage.LocalDir = value; 
      }
    }
    public string FileName
    {
      get
      {
        return _myStorage.FileName;
      }
      set
      {
        _myStorage.FileName = value;
      }
    } 
    public bool EBLNetEnabled { get; set; }
    public int EBLNetPort { get; set; }

    public void WriteWebserverUnit()
    {
      // Packs the setting directory into FileName, so the folder has to be filled first by one of
      // the read methods.
      ZIPFileClass.CreateZipFile(_myStorage.FileName, _myStorage.SettingDir);
    }

    public void ReadWebserverUnit()
    {
      // Sets the global application path under the local app data folder, then gives this instance
      // a new folder named by a 32-hex-digit GUID and registers it.
      MyGlobal.ApplicationPath = System.IO.Path.Combine(Application.Instance.LocalAppDataFolder, "EBLWeb");
      // Individuell für den Instanz
      LocalDir = System.IO.Path.Combine(MyGlobal.SettingDir, Guid.NewGuid().ToString("N"));
      MyGlobal.AddUsedPaths(LocalDir);
      Directory.CreateDirectory(MyGlobal.SettingDir);
      Directory.CreateDirectory(MyGlobal.LogDir);
      Directory.CreateDirectory(_myStorage.SettingDir);
      // An existing project file is unpacked and its EBLNET values are read; int.Parse throws
      // FormatException if PORT is not a number.
      if ((File.Exists(_myStorage.FileName) == true))
      {
        ZIPFileClass.OpenZipFile(_myStorage.FileName, _myStorage.SettingDir);
        using (IniFileClass ini = new IniFileClass())
        {
          ini.OpenIniFile(_myStorage.SettingDir, "CHIP.INI");
          EBLNetEnabled = ini.GetKeyString("EBLNET", "ENABLE").Equals("1");
          EBLNetPort = int.Parse(ini.GetKeyString("EBLNET", "PORT"));
        }
      }
      else
      {
        // Otherwise the default settings are unpacked if they exist; if neither file exists, the
        // folder stays empty and the EBLNet properties keep their values.
        if ((File.Exists(MyGlobal.DefaultSettingsFile)) == true)
        {
          ZIPFileClass.OpenZipFile(MyGlobal.DefaultSettingsFile, _myStorage.SettingDir);
        }
      }
      // Clears read-only flags so the unpacked files can be changed later.
      RemoveFileWriteProtection(_myStorage.SettingDir);
    }

    public void ReadDefaultWebserverUnit()
    {
      MyGlobal.ApplicationPath = System.IO.Path.Combine(Application.Instance.LocalAppDataFolder, "EBLWeb");
      // Individuell für den Instanz
      LocalDir = System.IO.Path.Combine(MyGlobal.SettingDir, Guid.NewGuid().ToString("N"));
      MyGlobal.AddUsedPaths(LocalDir);
      Directory.CreateDirectory(MyGlobal.LogDir);
      Directory.CreateDirectory(MyGlobal.SettingDir);
      Directory.CreateDirectory(_myStorage.SettingDir);
      // Unlike ReadWebserverUnit, this does not check that the default file exists and leaves the
      // EBLNet properties as they are.
      ZIPFileClass.OpenZipFile(MyGlobal.DefaultSettingsFile, _myStorage.SettingDir);
      RemoveFileWriteProtection(_myStorage.SettingDir);
    }

    private void RemoveFileWriteProtection(string folderpath)
    {
      try
      {
        // Covers only the top level of the folder, and any error is swallowed.
        string[] files = Directory.GetFiles(folderpath);

        foreach (string file in files)
        {
          FileInfo fileInfo = new FileInfo(file);
          fileInfo.IsReadOnly = false;
        }
      }
      catch
      {
      }
    }

    public void RemoveWebserverUnit()
    {
      try
      {
        string[] files = Directory.GetFiles(LocalDir);

        foreach (string file in files)
        {
          FileInfo fileInfo = new FileInfo(file);
          fileInfo.IsReadOnly = false;
        }
        // Deletes recursively after clearing read-only flags on the top-level files; a failure
        // leaves the folder in place without any notice.
        Directory.Delete(LocalDir, true);
      }
      catch
      {
      }
    }
  }

  /// <summary>
  /// Members without an access modifier are private, so only code inside this class can reach these
  /// properties.
  /// </summary>
  internal class WebserverConfig
  {
    string IPAddress { get; set; }
    string Subnet { get; set; }
    string Gateway { get; set; }
    bool DHCP { get; set; }
    string DeviceName { get; set; }

    bool UseDNS { get; set; }
    string PrimaryDNS { get; set; }
    string SecondaryDNS { get; set; }
    string NTPServerAddress { get; set; }
    bool DailyLogSave { get; set; }

    string ProjectName { get; set; }
    string CustomText { get; set; }
    string CustomLogoFilename { get; set; }
    string Language { get; set; }
    string LanguageVersion { get; set; }
    string LanguageRevision { get; set; }
    string SoftwareVersion { get; set; }
    string UseHttp { get; set; }
    string UseHtpps { get; set; }
    string URL { get; set; }
    string SSL { get; set; }
    string BrowserAccess { get; set; }

    int GatewayType { get; set; }
    int Baudrate { get; set; }
    int DataBits { get; set; }
    int Parity { get; set; }
    int StopBits { get; set; }
    bool SevenBitChecksum { get; set; }
    string EBLTalkType { get; set; }
    string EBLTalkTCPIPPort { get; set; }
    string TatecoFilePath { get; set; }
    string SIASenderId { get; set; }
    string SIAIPAddress { get; set; }
    string ModbusSlaveId { get; set; }
    bool EBLNetActive { get; set; }
    string EBLNetPort { get; set; }

    string SMTPPort { get; set; }
    bool SMTPAuthentication { get; set; }
    string SMTPUsername { get; set; }
    string SMTPPassword { get; set; }
    bool SMTPUseSenderAddress { get; set; }
    string SMTPSenderAddress { get; set; }
  }
}
