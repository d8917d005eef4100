/*
 * Reuses the shared progress-bar form: it names the inherited controls and loads this form's
 * caption, label text, size, icon and placement from the class resources.
 */
using System.Drawing;
using System.Windows.Forms;
using Gui;

namespace UG2MDP
{
	/// <summary>
	/// Summary description for UG2MDPSimpleDisplay.
	/// </summary>
	public class UG2MDPSimpleDisplay : ProgressBarForm
	{
		private System.ComponentModel.IContainer components;

		public UG2MDPSimpleDisplay()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
    
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources =
				new System.Resources.ResourceManager(typeof(UG2MDPSimpleDisplay));
			this.SuspendLayout();
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Name = "textBoxFileName";
			// 
			// labelFileType
			// 
			this.labelFileType.Name = "labelFileType";
			this.labelFileType.Text = resources.GetString("labelFileType.Text");
			// 
			// labelCounter
			// 
			this.labelCounter.Name = "labelCounter";
			// 
			// progressBar
			// 
			this.progressBar.Name = "progressBar";
			// 
			// UG2MDPSimpleDisplay
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "UG2MDPSimpleDisplay";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
	}
}
