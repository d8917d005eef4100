/*
 * Shows a fixed About box whose single OK button is both the accept and the cancel button, so
 * Enter and Escape each close it with OK.
 */
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// The About box. A translator's own dialog fills labelTranslator and label7 with its text.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelTranslator;
		public System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buttonOK;

		public AboutDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelTranslator = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTranslator
			// 
			this.labelTranslator.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
			this.labelTranslator.Location = new System.Drawing.Point(16, 16);
			this.labelTranslator.Name = "labelTranslator";
			this.labelTranslator.Size = new System.Drawing.Size(300, 20);
			this.labelTranslator.Text = "Translator";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 44);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(300, 40);
			this.label7.Text = "CAD file translator";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(236, 92);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 26);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(332, 130);
			this.Controls.Add(this.labelTranslator);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
