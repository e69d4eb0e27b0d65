namespace DataWriterSDK.UI
{
  partial class TaskListControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskListControl));
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
      this.cbEncodingTask = new DevExpress.XtraEditors.ComboBoxEdit();
      this.lblEncodingTask = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.cbEncodingTask.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // cbEncodingTask
      // 
      resources.ApplyResources(this.cbEncodingTask, "cbEncodingTask");
      this.cbEncodingTask.Name = "cbEncodingTask";
      this.cbEncodingTask.Properties.AccessibleDescription = resources.GetString("cbEncodingTask.Properties.AccessibleDescription");
      this.cbEncodingTask.Properties.AccessibleName = resources.GetString("cbEncodingTask.Properties.AccessibleName");
      this.cbEncodingTask.Properties.AutoHeight = ((bool)(resources.GetObject("cbEncodingTask.Properties.AutoHeight")));
      resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
      resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
      resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
      this.cbEncodingTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEncodingTask.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEncodingTask.Properties.Buttons1"))), resources.GetString("cbEncodingTask.Properties.Buttons2"), ((int)(resources.GetObject("cbEncodingTask.Properties.Buttons3"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons4"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons5"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cbEncodingTask.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("cbEncodingTask.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cbEncodingTask.Properties.Buttons9"), resources.GetObject("cbEncodingTask.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cbEncodingTask.Properties.Buttons11"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons12")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEncodingTask.Properties.Buttons13"))), resources.GetString("cbEncodingTask.Properties.Buttons14"), ((int)(resources.GetObject("cbEncodingTask.Properties.Buttons15"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons16"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons17"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons18"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cbEncodingTask.Properties.Buttons19"))), ((System.Drawing.Image)(resources.GetObject("cbEncodingTask.Properties.Buttons20"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("cbEncodingTask.Properties.Buttons21"), resources.GetObject("cbEncodingTask.Properties.Buttons22"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cbEncodingTask.Properties.Buttons23"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons24")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEncodingTask.Properties.Buttons25"))), resources.GetString("cbEncodingTask.Properties.Buttons26"), ((int)(resources.GetObject("cbEncodingTask.Properties.Buttons27"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons28"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons29"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons30"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cbEncodingTask.Properties.Buttons31"))), ((System.Drawing.Image)(resources.GetObject("cbEncodingTask.Properties.Buttons32"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("cbEncodingTask.Properties.Buttons33"), resources.GetObject("cbEncodingTask.Properties.Buttons34"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cbEncodingTask.Properties.Buttons35"))), ((bool)(resources.GetObject("cbEncodingTask.Properties.Buttons36"))))});
      this.cbEncodingTask.Properties.NullValuePrompt = resources.GetString("cbEncodingTask.Properties.NullValuePrompt");
      this.cbEncodingTask.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbEncodingTask.Properties.NullValuePromptShowForEmptyValue")));
      this.cbEncodingTask.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.cbEncodingTask.SelectedIndexChanged += new System.EventHandler(this.cbEncodingTask_SelectedIndexChanged);
      this.cbEncodingTask.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbEncodingTask_ButtonPressed);
      // 
      // lblEncodingTask
      // 
      resources.ApplyResources(this.lblEncodingTask, "lblEncodingTask");
      this.lblEncodingTask.Name = "lblEncodingTask";
      // 
      // TaskListControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbEncodingTask);
      this.Controls.Add(this.lblEncodingTask);
      this.Name = "TaskListControl";
      this.Load += new System.EventHandler(this.TaskListControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.cbEncodingTask.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private DevExpress.XtraEditors.LabelControl lblEncodingTask;
    public DevExpress.XtraEditors.ComboBoxEdit cbEncodingTask;
  }
}
