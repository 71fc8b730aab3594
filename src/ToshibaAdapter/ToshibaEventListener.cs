using System.Windows.Forms;

namespace ToshibaAdapter
{
	/// <summary>
	/// The window the Toshiba stack posts its answers to. It is never shown; the adapter built on
	/// it handles the stack's messages in WndProc.
	/// </summary>
	public class ToshibaEventListener : Form
	{
		private System.ComponentModel.Container components;

		public ToshibaEventListener()
		{
			bool initial = false;
			try
			{
				InitializeComponent();
				// The stack posts its answers to this window from the first request on, so its
				// handle is made here, on the thread that creates the adapter.
				CreateHandle();

				initial = true;
			}
			finally
			{
				// If InitializeComponent throws, the half-built form is disposed and the exception
				// still propagates.
				if (!initial)
				{
					Dispose();
				}
			}
		}

		private void Cleanup()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "ToshibaEventListener";
			this.Padding = new Padding(0);
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					Cleanup();
				}
			}
			finally
			{
				// In finally so the base form is disposed even if Cleanup throws.
				base.Dispose(disposing);
			}
		}
	}
}
