using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace FeatureUpdate
{
    /// <summary>
    /// Base form that the feature update window derives from. It only holds the designer container
    /// and disposes it.
    /// </summary>
    public class FUEventListener : Form
    {
        public FUEventListener()
        {
            InitializeComponent();
        }

        /// <summary>
        /// It clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Boolean, true - disposing any managed resources, 
        /// false - do not dispose any managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // True only on an explicit Dispose call. The finalizer path passes false and must not
            // touch managed objects such as components.
            if(disposing)
            {
                try
                {
                   
                    // Stays null if InitializeComponent never ran or threw before assigning it.
                    if (components != null)
                    {
                        components.Dispose();
                    }

                   

                }// end of try block
                finally
                {
                    // Kept in finally so the base form is released even if disposing the container
                    // throws.
                    base.Dispose(disposing);
                }
            }// end of if-statement disposeManaged
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(300, 300);
            this.Text = "FUEventListener";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
