/*
 * Lets a caller edit one line of text in a small tool window placed where the caller sets its
 * location; EditedText carries the text in and out.
 */
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// A one-line edit box, shown where it is placed, that closes with Enter.
	/// </summary>
	public class EditBoxForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox;

		public EditBoxForm()
		{
			InitializeComponent();
		}

		public string EditedText
		{
			get{return textBox.Text;}
			set{textBox.Text = value;}
		}

		private void InitializeComponent()
		{
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Name = "textBox";
			this.textBox.TabIndex = 0;
			this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			// 
			// EditBoxForm
			// 
			this.ClientSize = new System.Drawing.Size(240, 20);
			this.Controls.Add(this.textBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "EditBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Output name";
			this.ResumeLayout(false);
		}

		private void textBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Setting DialogResult closes a modal form, so Enter ends ShowDialog with OK.
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
