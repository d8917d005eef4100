/*
 * The caller fills the list with FillListBox and then shows the form modally; Enter answers OK and
 * Escape answers Cancel through the accept and cancel buttons.
 */
using System.Collections;
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// Lists the output files that already exist. OK means overwrite them, Cancel means stop.
	/// </summary>
	public class ExistingFilesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMessage;
		public System.Windows.Forms.ListBox listBox;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public ExistingFilesForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the paths, one a line, in place of any listed before.
		/// </summary>
		public void FillListBox(ArrayList files)
		{
			listBox.Items.Clear();
			for (int i = 0; i < files.Count; i++)
			{
				// Each entry is added as given, and the list box shows it through its ToString.
				listBox.Items.Add(files[i]);
			}
		}

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.listBox = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 9);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(456, 20);
			this.labelMessage.Text = "These output files already exist. Overwrite them?";
			// 
			// listBox
			// 
			this.listBox.HorizontalScrollbar = true;
			this.listBox.Location = new System.Drawing.Point(12, 32);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(456, 160);
			this.listBox.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(296, 204);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 26);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(388, 204);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 26);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// ExistingFilesForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(480, 242);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.listBox);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExistingFilesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Existing files";
			this.ResumeLayout(false);
		}
	}
}
