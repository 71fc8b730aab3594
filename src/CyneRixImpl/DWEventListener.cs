using System;
using System.Windows.Forms;

namespace CyneRixImpl
{
    /// <summary>
    /// Messages the adapter's window receives, as offsets from 0x8010: device removal (0x8010,
    /// wParam the handle) and arrival (0x8011, wParam the handle, lParam VID in the high and PID in
    /// the low 16 bits) from the notify layer, received data (wParam the buffer, lParam its size),
    /// and the steps of a feature update.
    /// </summary>
    public enum DWMessages
    {
        DeviceRemoval = 0,
        DeviceArrival,
        IoReturn,
        UpdateFeature,
        UpdateInProgress,
        UpdateComplete,
        UpdateTimeout,
        UpdateComplete2,
        UpdateComplete3,
        BadFirmware
    }

    /// <summary>
    /// Base form of the adapter: its hidden window receives the device and update messages. It only
    /// holds the designer container and disposes it.
    /// </summary>
    public class DWEventListener : Form
    {
        public DWEventListener()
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
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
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
            this.Text = "DWEventListener";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
