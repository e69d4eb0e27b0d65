/*
 * A drop-down date editor for a Windows Forms property grid, built on a single Telerik calendar.
 * The editing constructor remembers the starting date and the editor service and selects that
 * date. Picking a date or pressing Enter closes the drop-down with the current selection, and
 * Escape first restores the starting date. Value exposes the calendar's selected date, and
 * exceptions from the handlers are passed to the property object's display provider.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.UserControls
{
    public class PropertyRadDatePicker : UserControl
    {
        #region Properties (3)

        public DateTime MaxDateRange
        {
            get { return mainClalendar.RangeMaxDate; }
            set { mainClalendar.RangeMaxDate = value; }
        }

        public DateTime MinDateRange
        {
            get { return mainClalendar.RangeMinDate; }
            set { mainClalendar.RangeMinDate = value; }
        }

        public DateTime Value
        {
            // Read-only; it reports whatever the calendar holds now, which after Escape is the
            // starting date again.
            get { return mainClalendar.SelectedDate; }
        }

        #endregion Properties

        #region Methods (4)

        // Public Methods (1) 

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public PropertyRadDatePicker()
        {
            InitializeComponent();
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public PropertyRadDatePicker(DateTime value, IWindowsFormsEditorService editorService, IPropertyObject propertyObject) : this()
        {
            this.editorService = editorService;
            this.propertyObject = propertyObject;

            // The starting date is kept for Escape. Setting FocusedDate brings that date into
            // view, and SelectedDate marks it.
            originalValue = value;
            mainClalendar.FocusedDate = value;
            mainClalendar.SelectedDate = value;
        }

        // Protected Overridden Methods (1) 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Private Methods (2) 

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void mainClalendar_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                // Enter changes nothing, so the current selection stands when the drop-down
                // closes.
                if (e.KeyCode == Keys.Return)
                {
                    editorService.CloseDropDown();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Both dates are reset before closing, so any selection made while the
                    // drop-down was open is undone.
                    mainClalendar.FocusedDate = originalValue;
                    mainClalendar.SelectedDate = originalValue;
                    editorService.CloseDropDown();
                }
            }
            catch (Exception ex)
            {
                // Errors go to the display provider instead of leaving the event handler.
                propertyObject.DisplayProvider.DisplayError(ex);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void mainClalendar_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change of selection ends editing at once, so a single click picks the date.
                editorService.CloseDropDown();
            }
            catch (Exception ex)
            {
                propertyObject.DisplayProvider.DisplayError(ex);
            }
        }

        #endregion Methods

        #region Fields (3)

        private IContainer components = null;
        private IWindowsFormsEditorService editorService;
        private DateTime originalValue;

        private IPropertyObject propertyObject;

        #endregion Fields

        #region Component Designer generated code

        /// <summary>
        /// Fixes the calendar's culture and upper range bound, docks it to fill the control, and
        /// hooks the two handlers between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainClalendar = new Telerik.WinControls.UI.RadCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.mainClalendar)).BeginInit();
            this.SuspendLayout();
            // 
            // mainClalendar
            // 
            this.mainClalendar.Culture = new System.Globalization.CultureInfo("en-AU");
            this.mainClalendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainClalendar.HeaderHeight = 17;
            this.mainClalendar.HeaderWidth = 17;
            this.mainClalendar.Location = new System.Drawing.Point(0, 0);
            this.mainClalendar.Name = "mainClalendar";
            this.mainClalendar.RangeMaxDate = new System.DateTime(3010, 12, 30, 0, 0, 0, 0);
            this.mainClalendar.Size = new System.Drawing.Size(200, 205);
            this.mainClalendar.TabIndex = 0;
            this.mainClalendar.Text = "radCalendar1";
            this.mainClalendar.ThemeName = "Solrovia";
            this.mainClalendar.TitleAlign = System.Windows.Forms.VisualStyles.ContentAlignment.Center;
            this.mainClalendar.ZoomFactor = 1.2F;
            this.mainClalendar.SelectionChanged += new System.EventHandler(this.mainClalendar_SelectionChanged);
            this.mainClalendar.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.mainClalendar_PreviewKeyDown);
            // 
            // PropertyRadDatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mainClalendar);
            this.MaximumSize = new System.Drawing.Size(282, 252);
            this.MinimumSize = new System.Drawing.Size(200, 205);
            this.Name = "PropertyRadDatePicker";
            this.Size = new System.Drawing.Size(200, 205);
            ((System.ComponentModel.ISupportInitialize)(this.mainClalendar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Partial class members

        private Telerik.WinControls.UI.RadCalendar mainClalendar;

        #endregion
    }
}
