/*
 * A user control with a detail-view file list of Input, Output and Status columns above a
 * read-only log box, and a splitter between them to resize the log.
 */
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// The file list with the log box below it.
	/// </summary>
	public class FileListControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Public, like the other controls here, so the owning form works with them directly;
		/// AllowDrop is on and several rows may be selected.
		/// </summary>
		public System.Windows.Forms.ListView listView;
		public System.Windows.Forms.ColumnHeader columnHeaderInput;
		public System.Windows.Forms.ColumnHeader columnHeaderOutput;
		public System.Windows.Forms.ColumnHeader columnHeaderStatus;
		public System.Windows.Forms.Splitter splitter;
		public System.Windows.Forms.RichTextBox richTextBox;

		public FileListControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True when at least one row is selected.
		/// </summary>
		public bool IsFileSelected
		{
			get{return listView.SelectedIndices.Count > 0;}
		}

		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeaderInput = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderOutput = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.splitter = new System.Windows.Forms.Splitter();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.AllowDrop = true;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeaderInput,
																					   this.columnHeaderOutput,
																					   this.columnHeaderStatus});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.MultiSelect = true;
			this.listView.Name = "listView";
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderInput
			// 
			this.columnHeaderInput.Text = "Input";
			this.columnHeaderInput.Width = 220;
			// 
			// columnHeaderOutput
			// 
			this.columnHeaderOutput.Text = "Output";
			this.columnHeaderOutput.Width = 220;
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Status";
			this.columnHeaderStatus.Width = 140;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter.Name = "splitter";
			this.splitter.TabStop = false;
			// 
			// richTextBox
			// 
			this.richTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.richTextBox.Height = 120;
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.ReadOnly = true;
			this.richTextBox.TabIndex = 1;
			this.richTextBox.Text = "";
			// 
			// FileListControl
			// 
			this.Controls.Add(this.listView);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.richTextBox);
			this.Name = "FileListControl";
			this.Size = new System.Drawing.Size(600, 360);
			this.ResumeLayout(false);
		}
	}
}
