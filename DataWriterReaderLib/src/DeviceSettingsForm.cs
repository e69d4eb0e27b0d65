/*
 * A form that hosts a DevicesSettingsControl, passes the shared configuration in and out through
 * it, and closes when its button is clicked.
 */
using System;
using System.Windows.Forms;

namespace DataWriterReaderLib {
    public partial class DeviceSettingsForm : DevExpress.XtraEditors.XtraForm {
        public DeviceSettingsForm() {
            InitializeComponent();
        }
        public void SetConfiguration(DWSharedConfiguration config) {
            this.devicesSettingsControl.SetSharedConfiguration(config);
        }

        /// <summary>
        /// Returns whatever the control's GetSharedConfiguration gives back.
        /// </summary>
        public DWSharedConfiguration GetConfiguration() {
            return this.devicesSettingsControl.GetSharedConfiguration();
        }

        /// <summary>
        /// This overload writes the control's values into the instance the caller passes instead of
        /// returning one.
        /// </summary>
        public void GetConfiguration(DWSharedConfiguration config) {
            this.devicesSettingsControl.GetSharedConfiguration(config);
        }

        private void btnClose_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
