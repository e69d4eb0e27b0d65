using System.Windows;
using System.Windows.Controls;
using CALRIVEX.Lib.RegistryAccess;

namespace CALRIVEX.control.GUI.Setup
{
    /// <summary>
    /// Face matching settings (show on alarm, similarity, report page, start page), with the face
    /// matching option license as the license panel stored it.
    /// </summary>
    public class UsrFaceCtrl : SettingPanel
    {
        private readonly Expander licenseBox = new Expander { Header = "License" };
        private readonly TextBlock licenseText = new TextBlock();

        public UsrFaceCtrl() : base(SetupSettings.Face())
        {
            licenseBox.Content = licenseText;
            licenseBox.Expanded += (sender, e) =>
            {
                string key = new ClsRegAccess().getRegIpData(SetupSettings.LicenseKey, ClsRegAccess.STR_REG_FACE_LICENCE);
                licenseText.Text = ClsRegAccess.STR_REG_FACE_LICENCE + ": " + (string.IsNullOrEmpty(key) ? "-" : key);
            };
            rows.Children.Add(licenseBox);
        }

        public bool AllChgFlg
        {
            get { return blnAllChgFlg; }
            set { blnAllChgFlg = value; }
        }

        public void OpeRegData() { opeRegData(); }

        /// <summary>Folds the license view up again when the setup window closes.</summary>
        public void CloseLicense()
        {
            licenseBox.IsExpanded = false;
        }

        public void FaceResetClick() { ResetToDefaults(); }
        public void FaceSubmitClick() { Submit(); }
    }
}
