/*
 * A Windows Forms form whose constructor disposes it if component setup throws, and whose disposal
 * releases its component container before the base form.
 */
using System.Windows.Forms;

namespace WidcommBTHfp
{
	public class RfCommEventListener : Form
	{
		private System.ComponentModel.Container components;

		public RfCommEventListener()
		{
			bool initial = false;
			try
			{
				InitializeComponent();

				initial = true;
			}
			finally
			{
				// The flag turns true only after InitializeComponent returns, so a throw there
				// disposes the half-built form before the exception propagates.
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
			this.Text = "RfCommEventListener";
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
				base.Dispose(disposing);
			}
		}
	}
}
