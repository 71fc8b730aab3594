using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WidcommSDPEventListener
{
	public class SdpEventListener : Form
	{

		private System.ComponentModel.Container components = null;

		public SdpEventListener()
		{
			// If InitializeComponent throws, the flag stays false and the half-built form is
			// disposed before the exception propagates.
			bool bInitialized = false;
			try
			{
				InitializeComponent();
				bInitialized = true;
			}
			finally
			{
				if (!bInitialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void dispose()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "SdpEventListener";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				try
				{
					dispose();
				}
				finally
				{
					// Runs even when releasing the components throws, so the base form is always
					// disposed.
					base.Dispose( disposing );
				}
			}
			else
                base.Dispose( disposing );
		}
	}
}
