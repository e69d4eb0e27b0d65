using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace DataWriterReaderLib
{
    /// <summary>
    /// Plugin control.
    /// </summary>
    /// <typeparam name="C"></typeparam>
    public class PluginControl<C> : XtraUserControl
    {                
        /// <summary>
        /// Components container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only sets Font autoscaling and the container. Designer code in a subclass runs after
        /// this constructor.
        /// </summary>
        public PluginControl()
            : base()
        {            
            this.InitializeComponent();
        }


        /// <summary>
        /// Set plugin configuration.
        /// </summary>
        /// <param name="config"></param>
        public virtual void SetPluginConfig(C config)
        {
            
        }

        /// <summary>
        /// Get plugin config.
        /// </summary>
        /// <returns></returns>
        public virtual C GetPluginConfig()
        {
            // Returns default(C), which is null for a reference type, unless a subclass overrides
            // this overload.
            return default(C);
        }

        /// <summary>
        /// Get plugin configuration.
        /// </summary>
        /// <param name="config"></param>
        public virtual void GetPluginConfig(C config)
        {

        }

        /// <summary>
        /// Release used resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is created in InitializeComponent. Components added to it are released
            // before the base control is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
