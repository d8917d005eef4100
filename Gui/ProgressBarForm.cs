/*
 * A fixed window without a control box, so it offers no close button; its controls are public for
 * the caller to set the file name, counter and bar.
 */
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// The progress window of a conversion: the file being converted, its place in the run
	/// and a bar. A translator's own form names the file type in labelFileType.
	/// </summary>
	public class ProgressBarForm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelFileType;
		public System.Windows.Forms.TextBox textBoxFileName;
		public System.Windows.Forms.Label labelCounter;
		public System.Windows.Forms.ProgressBar progressBar;

		public ProgressBarForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelFileType = new System.Windows.Forms.Label();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.labelCounter = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// labelFileType
			// 
			this.labelFileType.Location = new System.Drawing.Point(12, 14);
			this.labelFileType.Name = "labelFileType";
			this.labelFileType.Size = new System.Drawing.Size(80, 20);
			this.labelFileType.Text = "File:";
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Location = new System.Drawing.Point(96, 12);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.ReadOnly = true;
			this.textBoxFileName.Size = new System.Drawing.Size(284, 20);
			this.textBoxFileName.TabStop = false;
			// 
			// labelCounter
			// 
			this.labelCounter.Location = new System.Drawing.Point(12, 44);
			this.labelCounter.Name = "labelCounter";
			this.labelCounter.Size = new System.Drawing.Size(80, 20);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(96, 42);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(284, 20);
			// 
			// ProgressBarForm
			// 
			this.ClientSize = new System.Drawing.Size(392, 76);
			this.ControlBox = false;
			this.Controls.Add(this.labelFileType);
			this.Controls.Add(this.textBoxFileName);
			this.Controls.Add(this.labelCounter);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressBarForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Converting";
			this.ResumeLayout(false);
		}
	}
}
