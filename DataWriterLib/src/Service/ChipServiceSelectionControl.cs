/*
 * Lets the user pick a chip service from a combo box of service factories and edit its settings in
 * that factory's plugin control, shown below the combo box. Outside design mode, the factories
 * that can be created manually are loaded once and listed, and SetCardType filters that list
 * again. Picking an item builds a new service and its control. SetChipService and GetChipService
 * move settings between a service object and the hosted control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataWriterReaderLib;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DataWriterLib.Chip;

namespace DataWriterLib.Service
{
    public partial class ChipServiceSelectionControl : XtraUserControl
    {
        private string cardtype;
        private readonly IEnumerable<ServiceFactory> factories;
        private ChipService selectedService;

        public ChipServiceSelectionControl()
        {
            InitializeComponent();

            // In the designer, factories stays null, so the list is never filled.
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // gets factory plugins
                factories = PluginFactory<ServiceFactory, ChipService>.GetFactories().Where(f => f.CanBeManuallyCreated == true);
                InitServiceList();
            }
        }

        public int Reference { get; set; }

        public void SetCardType(string type)
        {
            this.cardtype = type;
            InitServiceList();
        }
        
        private void InitServiceList()
        {
            cbServiceSelection.Properties.Items.Clear();
            if (factories != null)
            {
                foreach (var factory in factories)
                {
                    // A null or empty card type lists every factory. Otherwise a factory is listed
                    // only if it has a personalizer for that type, so "Mifare4K" also matches a
                    // "Mifare" personalizer.
                    if (string.IsNullOrEmpty(cardtype) || factory.GetServiceChipPersonalizer(cardtype) != null)
                    {
                        cbServiceSelection.Properties.Items.Add(factory);
                    }
                }
            }
        }

        #region PluginLoading

        private void cbServiceSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old control is disposed first, so the panel holds at most one control, which the
            // public methods read as Controls[0].
            panelService.Controls.DisposeAndClear();

            if (cbServiceSelection.SelectedIndex > -1)
            {
                ServiceFactory serviceFactory = cbServiceSelection.SelectedItem as ServiceFactory;
                if (serviceFactory != null)
                {
                    // config service
                    selectedService = serviceFactory.CreatePlugin();
                    selectedService.GenerateDataFields();
                    // Reference is copied only when the service is created; changing the property
                    // later does not update this service.
                    selectedService.Reference = Reference;

                    // create control
                    PluginControl<ChipService> control = serviceFactory.CreatePluginControl();
                    control.SetPluginConfig(selectedService);

                    panelService.Controls.Add(control);
                }
            }
            else
            {
                selectedService = null;
            }

        }

        private void cbServiceSelection_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                cbServiceSelection.SelectedIndex = -1;
            }
        }

        #endregion

        #region public interface

        public void SetChipService(ChipService service)
        {
            if (service != null)
            {
                this.Reference = service.Reference;
                // init control 
                foreach (ServiceFactory s in cbServiceSelection.Properties.Items)
                {
                    if (s.Name == service.Name)
                    {
                        // Items are matched by Name. If nothing matches, the current selection and
                        // control stay as they are.
                        cbServiceSelection.SelectedItem = s;
                        break;
                    }
                }
            }

            if (panelService.Controls.Count > 0)
            {
                PluginControl<ChipService> control = panelService.Controls[0] as PluginControl<ChipService>;
                control.SetPluginConfig(service);
            }

            // The given service, not one built by the selection handler, is what GetChipService
            // returns from now on.
            selectedService = service;  
        }
        
        public ChipService GetChipService()
        {
            if (selectedService != null && panelService.Controls.Count > 0)
            {
                PluginControl<ChipService> control = panelService.Controls[0] as PluginControl<ChipService>;
                // The control writes the user's current edits into selectedService before it is
                // returned.
                control.GetPluginConfig(selectedService);   
            }

            return selectedService;
        }

        #endregion

    }
}
