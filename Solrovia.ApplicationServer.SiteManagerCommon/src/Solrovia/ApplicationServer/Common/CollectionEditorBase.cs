using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Solrovia.Exceptions;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// CollectionEditorBase class is a utility class to customize the collection forms 
    /// by modifying the CollectionForm controls. It implements following functionality:
    /// 
    /// 1- Instruments PropertyGrid controll to broadcast PropertyValueChanged event
    /// 2- Instruments Help button and Help Key pops up the help screen by calling shell
    /// 3- Sets collection form title text with Title property 
    /// 
    /// </summary>
    public class CollectionEditorBase : CollectionEditor
    {
        /// <summary>
        /// Constant AddRemoveBtnIndex index to the Add/Remove button panel.
        /// </summary>
        protected const int AddRemoveBtnIndex = 1;

        /// <summary>
        /// Constant AddBtnIndex index to the Add button.
        /// </summary>
        protected const int AddBtnIndex = 0;

        /// <summary>
        /// Constant RemoveBtnIndex index to the Remove button in 
        /// Add/Remove button panel.
        /// </summary>
        protected const int RemoveBtnIndex = 1;

        /// <summary>
        /// Constant DownBtnIndex index to the Down button.
        /// </summary>
        protected const int DownBtnIndex = 0;

        /// <summary>
        /// Constant UpBtnIndex index to the Up button.
        /// </summary>
        protected const int UpBtnIndex = 7;

        /// <summary>
        /// Holds the most recently created form; each call to CreateCollectionForm overwrites it.
        /// </summary>
        private Form frmCollectionEditorForm;
        /// <summary>
        /// Gets or sets the title text of the CollectionEditor form.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the help string of the editor object.
        /// </summary>
        /// <value>The help string.</value>
        public string HelpString { get; set; }

        /// <summary>
        /// Gets or sets the help namespace.
        /// </summary>
        /// <value>The help namespace.</value>
        public static string HelpNamespace { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [hide add remove upd down].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [hide add remove upd down]; otherwise, <c>false</c>.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Upd")]
        public bool HideAddRemoveUpdDown { get; set; }

        /// <summary>
        /// Event PropertyValueChanged is defined and fired when the PropertyValueChanged event is 
        /// fired from the internal PropertyGrid control.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly", Justification = "This delegate is declared by the Framework.")]
        public static event PropertyValueChangedEventHandler CollectionPropertyValueChanged;

        /// <summary>
        /// Event called every time the form was created.
        /// </summary>
        public static event EventHandler CollectionFormCreated;

        /// <summary>
        /// Can only be set through the constructor, so each editor instance is read-only or not for
        /// its whole life.
        /// </summary>
        bool readOnly = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionEditorBase"/> class.
        /// </summary>
        /// <param name="type">The type of the collection object to be edited</param>
        public CollectionEditorBase(Type type)
            : base(type)
        {
            HideAddRemoveUpdDown = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionEditorBase"/> class.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <param name="type">The type of the collection object to be edited</param>
        public CollectionEditorBase(bool readOnly, Type type)
            : this(type)
        {
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Creates a new form to display and edit the current collection.
        /// </summary>
        /// <returns>A <see cref="System.ComponentModel.Design.CollectionEditor.CollectionForm"/> to provide as the user interface for editing the collection.</returns>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override System.ComponentModel.Design.CollectionEditor.CollectionForm CreateCollectionForm()
        {
            // Create the form from the base form and get a pointer to it
            CollectionForm collectionEditorForm = base.CreateCollectionForm();
            frmCollectionEditorForm = collectionEditorForm;
            //Attach Help Key and Help Button event handlers
            frmCollectionEditorForm.HelpRequested += new HelpEventHandler(frmCollectionEditorForm_HelpRequested);
            frmCollectionEditorForm.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmCollectionEditorForm_HelpButtonClicked);

            if (!string.IsNullOrEmpty(Title))
            {
                frmCollectionEditorForm.Text = Title;
            }

            // Get a pointer to the main layout control
            TableLayoutPanel tlpLayout = frmCollectionEditorForm.Controls[0] as System.Windows.Forms.TableLayoutPanel;

            // Find the "Remove" button. We'll attach an event handler to notify listeners
            // when it is clicked.
            // The "Remove" button is located in the first panel in the main layout control
            Button removeBtn = tlpLayout.Controls[1].Controls[1] as Button;

            //if the form needs to be readonly initial 
            //in case we need hide Add/Remove/Upd/Down butons
            //readonly -> hide buttons
            if (readOnly)
            {
                // Removing the buttons comes before the save step; removeUpDownAddRemoveButton
                // changes the child indexes of the button panel.
                removeUpDownAddRemoveButton(tlpLayout);
                removeSaveButton(collectionEditorForm);
                setTextBoxReadOnly(frmCollectionEditorForm, readOnly);

            }
            else
                if ((CollectionItemType.Name == "StandardWeekday") || HideAddRemoveUpdDown) //in case we need hide Add/Remove/Upd/Down butons
                    removeUpDownAddRemoveButton(tlpLayout);

                else
                    if (removeBtn.Name == "removeButton")
                        removeBtn.Click += new EventHandler(btnRemove_Click);

            // Allow the derived class to do its own processing
            OnCreateCollectionForm(collectionEditorForm, tlpLayout);

            //
            // Find and attach the event handler to the PropertyGrid
            //
            if (tlpLayout != null)
            {
                // We've got the main layout control
                // Find the PropertyGrid control within it
                foreach (Control ctlTemp in tlpLayout.Controls)
                {
                    if (ctlTemp is PropertyGrid)
                    {
                        PropertyGrid pgGrid = ctlTemp as PropertyGrid;

                        // This is the propertygrid control
                        pgGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
                        pgGrid.Validating += new CancelEventHandler(propertyGrid_Validating);
                        break;
                    }
                }
            }
            // The event args are null here, so handlers must not dereference them.
            if (CollectionFormCreated != null)
                CollectionFormCreated(this, null);
            return collectionEditorForm;
        }

        /// <summary>
        /// Walks the form recursively; a PropertyGrid is disabled as a whole, and its children are
        /// not visited.
        /// </summary>
        private void setTextBoxReadOnly(Control parentControl, bool isReadOnly)
        {
            foreach (Control ctl in parentControl.Controls)
            {
                if (ctl is TextBox)
                    (ctl as TextBox).ReadOnly = isReadOnly;
                else
                    if (ctl is PropertyGrid)
                    {
                        (ctl as PropertyGrid).Enabled = !isReadOnly;
                        (ctl as PropertyGrid).EnabledChanged += new EventHandler(propertyGridCollectionEditor_EnabledChanged);
                    }

                    else
                        setTextBoxReadOnly(ctl, isReadOnly);
            }
        }        

        /// <summary>
        /// Removes the save button.
        /// </summary>
        /// <param name="collectionEditorForm">The collection editor form.</param>
        private static void removeSaveButton(CollectionForm collectionEditorForm)
        {
            if (collectionEditorForm.AcceptButton is Control)
            {
                (collectionEditorForm.AcceptButton as Control).Enabled = false;
                (collectionEditorForm.AcceptButton as Control).Visible = false;
            }
        }

        /// <summary>
        /// Removes the updown add remove button.
        /// </summary>
        /// <param name="tlpLayout">The TLP layout.</param>
        private void removeUpDownAddRemoveButton(TableLayoutPanel tlpLayout)
        {
            // Remove is taken out before Add; after index 0 is removed, the Remove button would
            // move to index 0.
            tlpLayout.Controls[1].Controls.RemoveAt(RemoveBtnIndex);
            tlpLayout.Controls[1].Controls.RemoveAt(AddBtnIndex);

            tlpLayout.Controls[UpBtnIndex].Enabled = false;
            tlpLayout.Controls[UpBtnIndex].EnabledChanged += new EventHandler(propertyGridCollectionEditor_EnabledChanged);

            tlpLayout.Controls[DownBtnIndex].Enabled = false;
            tlpLayout.Controls[DownBtnIndex].EnabledChanged += new EventHandler(propertyGridCollectionEditor_EnabledChanged);
        }

        /// <summary>
        /// Cancels the changes made in the form.
        /// </summary>
        protected override void CancelChanges()
        {
            // Listeners get null args on cancel and must treat that as "reload everything".
            base.CancelChanges();
            if (CollectionPropertyValueChanged != null)
            {
                // Fire the custom event
                CollectionPropertyValueChanged(this, null);
            }
        }

        /// <summary>
        /// Called when the propertygrid is validating the changes made.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected virtual void OnValidating(CancelEventArgs e)
        {
            //Actual implementation is not done in base class
        }


        /// <summary>
        /// Called when the propertygrid property value changed event is fired.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PropertyValueChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            //Actual implementation is not done in base class
        }

        /// <summary>
        /// Called when the form is being created.
        /// </summary>
        /// <param name="collectionForm">The collection form.</param>
        /// <param name="tableLayout">The table layout.</param>
        protected virtual void OnCreateCollectionForm(CollectionForm collectionForm, TableLayoutPanel tableLayout)
        {
            //Actual implementation is not done in base class
        }

        #region private helper methods.

        /// <summary>
        /// Handles the PropertyValueChange event from the property grid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.PropertyValueChangedEventArgs"/> instance containing the event data.</param>
        private void propertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            try
            {
                //Call the virtual OnPropertyValueChanged function
                OnPropertyValueChanged(e);

                if (CollectionPropertyValueChanged != null)
                {
                    // Fire the custom event
                    CollectionPropertyValueChanged(this, e);
                }
            }
            catch (Exception ex)
            {
                // The handler rethrows with a SolroviaException wrapper, keeping the original
                // exception as the inner one.
                throw new SolroviaException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (CollectionPropertyValueChanged != null)
                {
                    // Both args are null: a removal has no single property or old value.
                    PropertyValueChangedEventArgs myPropertyValueChangedEventArgs =
                        new PropertyValueChangedEventArgs(null, null);
                    CollectionPropertyValueChanged(this, myPropertyValueChangedEventArgs);
                }

            }
            catch (Exception ex)
            {
                throw new SolroviaException(ex.Message, ex);
            }

        }

        /// <summary>
        /// Handles the Validating event of fired from the property grid.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void propertyGrid_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                OnValidating(e);
            }
            catch (Exception ex)
            {
                throw new SolroviaException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the EnabledChanged event fired from the Control on DialogBox form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void propertyGridCollectionEditor_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                // Any attempt to enable the control is reversed at once, which keeps it
                // permanently disabled.
                if ((sender is Control) && ((Control)sender).Enabled)
                    ((Control)sender).Enabled = false;
            }
            catch (Exception ex)
            {
                throw new SolroviaException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the HelpKeyPress event on the form. (Displays help on top)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="hlpevent">The hlpevent.</param>
        private void frmCollectionEditorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                // HelpNamespace is static, so all editors share one help file.
                Helper.ShowHelp(HelpNamespace, HelpString);
            }
            catch (Exception ex)
            {
                throw new SolroviaException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Handles the HelpButtonClicked event on the form.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void frmCollectionEditorForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            try
            {
                Helper.ShowHelp(HelpNamespace, HelpString);
            }
            catch (Exception ex)
            {
                throw new SolroviaException(ex.Message, ex);
            }
        }
        #endregion
    }
}
