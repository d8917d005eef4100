/*
 * Edits the output settings of one or several list rows whose config is a FromMdpConfig.
 * FillParameters loads the rows and shows their common format, or none when they differ. Picking a
 * format or a path changes only the dialog until OK, when buttonOK_Click writes the output name,
 * folder, short name, log name and format index back into each row. With one row the text box
 * holds a full file path from a save dialog; with several it holds a folder kept in TmpPath.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Gui.Utils;
using Gui.Translator.FromMdp;

namespace Gui.FromMdp
{
	/// <summary>
	/// Output settings of the rows of a translator from MDP: the output format, and the output
	/// file of one row or the output folder of several.
	/// </summary>
	public class FromMdpSaveOptionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// This must be set before the Default or Set Default buttons are used.
		/// </summary>
		FromMdpConfig defaultCnf;
		public FromMdpConfig DefaultCnf
		{
			get{return defaultCnf;}
			set{defaultCnf = value;}
		}
		/// <summary>
		/// The rows from FillParameters; the click handlers use it, so FillParameters must come
		/// first, and OK edits these very items.
		/// </summary>
		ArrayList selectedFiles;

		/// <summary>
		/// The output folder chosen for several rows; empty keeps each row's own folder.
		/// </summary>
		string TmpPath = "";

		private System.Windows.Forms.GroupBox groupBoxFormat;
		private System.Windows.Forms.ComboBox comboBoxExtension;
		private System.Windows.Forms.Label labelOutputFile;
		private System.Windows.Forms.TextBox textBoxOutputFile;
		private System.Windows.Forms.Button buttonOutputFile;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.Button buttonSetDefault;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.SaveFileDialog saveFileDialog;
		public System.Windows.Forms.FolderBrowserDialog saveFileFolderDialog;

		public FromMdpSaveOptionDialog()
		{
			InitializeComponent();

			// Combo entries keep the order of Extensions, so a config's Extension is the combo index.
			for (int i = 0; i < FromMdpConfig.Extensions.Length; i++)
			{
				comboBoxExtension.Items.Add(FromMdpConfig.Extensions[i]);
			}
		}

		/// <summary>
		/// Only Extension is carried over; anything else in a new FromMdpConfig keeps its
		/// constructor value.
		/// </summary>
		public FromMdpConfig CopyParameters(FromMdpConfig cnf)
		{
			FromMdpConfig copy = new FromMdpConfig();
			copy.Extension = cnf.Extension;
			return copy;
		}

		/// <summary>
		/// Takes the rows (FileNodeListViewItem whose CnfData is a FromMdpConfig) before the
		/// dialog is shown. Rows whose formats differ show no format until one is picked.
		/// </summary>
		public void FillParameters(ArrayList fileList)
		{
			selectedFiles = fileList;
			TmpPath = "";
			// Starts from the first row's format, so an empty list fails here and at least one row
			// is required.
			int extension = ((FromMdpConfig)((FileNodeListViewItem)fileList[0]).FileNode.CnfData).Extension;
			for (int i = 1; i < fileList.Count; i++)
			{
				if (((FromMdpConfig)((FileNodeListViewItem)fileList[i]).FileNode.CnfData).Extension != extension)
				{
					// Once -1 it stays so, since no row's index equals -1; formats 2, 2, 3 give
					// -1.
					extension = -1;
				}
			}
			// Several rows start with an empty box, which keeps each row's own folder unless a
			// folder is picked.
			textBoxOutputFile.Text = fileList.Count == 1 ? ((FileNodeListViewItem)fileList[0]).FileNode.OutputFileName : "";
			// -1 leaves the combo empty, and OK stays disabled until a format is chosen.
			comboBoxExtension.SelectedIndex = extension;
			buttonOK.Enabled = extension >= 0;
		}

		private void InitializeComponent()
		{
			this.groupBoxFormat = new System.Windows.Forms.GroupBox();
			this.comboBoxExtension = new System.Windows.Forms.ComboBox();
			this.labelOutputFile = new System.Windows.Forms.Label();
			this.textBoxOutputFile = new System.Windows.Forms.TextBox();
			this.buttonOutputFile = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.buttonSetDefault = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveFileFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBoxFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxFormat
			// 
			this.groupBoxFormat.Controls.Add(this.comboBoxExtension);
			this.groupBoxFormat.Location = new System.Drawing.Point(12, 8);
			this.groupBoxFormat.Name = "groupBoxFormat";
			this.groupBoxFormat.Size = new System.Drawing.Size(400, 52);
			this.groupBoxFormat.TabStop = false;
			this.groupBoxFormat.Text = "Output format";
			// 
			// comboBoxExtension
			// 
			this.comboBoxExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxExtension.Location = new System.Drawing.Point(12, 20);
			this.comboBoxExtension.Name = "comboBoxExtension";
			this.comboBoxExtension.Size = new System.Drawing.Size(160, 21);
			this.comboBoxExtension.TabIndex = 0;
			this.comboBoxExtension.SelectedIndexChanged += new System.EventHandler(this.comboBoxExtension_SelectedIndexChanged);
			// 
			// labelOutputFile
			// 
			this.labelOutputFile.Location = new System.Drawing.Point(12, 70);
			this.labelOutputFile.Name = "labelOutputFile";
			this.labelOutputFile.Size = new System.Drawing.Size(400, 18);
			this.labelOutputFile.Text = "Output file (output folder for several files)";
			// 
			// textBoxOutputFile
			// 
			this.textBoxOutputFile.Location = new System.Drawing.Point(12, 90);
			this.textBoxOutputFile.Name = "textBoxOutputFile";
			this.textBoxOutputFile.ReadOnly = true;
			this.textBoxOutputFile.Size = new System.Drawing.Size(360, 20);
			this.textBoxOutputFile.TabIndex = 1;
			// 
			// buttonOutputFile
			// 
			this.buttonOutputFile.Location = new System.Drawing.Point(380, 88);
			this.buttonOutputFile.Name = "buttonOutputFile";
			this.buttonOutputFile.Size = new System.Drawing.Size(32, 24);
			this.buttonOutputFile.TabIndex = 2;
			this.buttonOutputFile.Text = "...";
			this.buttonOutputFile.Click += new System.EventHandler(this.buttonOutputFile_Click);
			// 
			// buttonDefault
			// 
			this.buttonDefault.Location = new System.Drawing.Point(12, 126);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(90, 26);
			this.buttonDefault.TabIndex = 3;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// buttonSetDefault
			// 
			this.buttonSetDefault.Location = new System.Drawing.Point(110, 126);
			this.buttonSetDefault.Name = "buttonSetDefault";
			this.buttonSetDefault.Size = new System.Drawing.Size(90, 26);
			this.buttonSetDefault.TabIndex = 4;
			this.buttonSetDefault.Text = "Set Default";
			this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(234, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(86, 26);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(326, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(86, 26);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.OverwritePrompt = false;
			// 
			// FromMdpSaveOptionDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(424, 164);
			this.Controls.Add(this.groupBoxFormat);
			this.Controls.Add(this.labelOutputFile);
			this.Controls.Add(this.textBoxOutputFile);
			this.Controls.Add(this.buttonOutputFile);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.buttonSetDefault);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FromMdpSaveOptionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Output settings";
			this.groupBoxFormat.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void comboBoxExtension_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With one row the output name follows the chosen format at once.
			if (selectedFiles != null && selectedFiles.Count == 1 && comboBoxExtension.SelectedIndex >= 0)
			{
				// The path keeps its folder and base name and only its extension changes to the
				// chosen format's.
				textBoxOutputFile.Text = Path.ChangeExtension(textBoxOutputFile.Text, FromMdpConfig.Extensions[comboBoxExtension.SelectedIndex]);
			}
			buttonOK.Enabled = comboBoxExtension.SelectedIndex >= 0;
		}

		private void buttonOutputFile_Click(object sender, System.EventArgs e)
		{
			// One row gets a save dialog seeded with the current name, with its overwrite prompt
			// off; several rows get a folder dialog. Cancel in either leaves everything as it was.
			if (selectedFiles.Count == 1)
			{
				saveFileDialog.FileName = textBoxOutputFile.Text;
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					textBoxOutputFile.Text = saveFileDialog.FileName;
				}
			}
			else if (saveFileFolderDialog.ShowDialog() == DialogResult.OK)
			{
				TmpPath = saveFileFolderDialog.SelectedPath;
				textBoxOutputFile.Text = TmpPath;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// OK is disabled while no format is chosen, so the index here is at least 0.
			string extension = FromMdpConfig.Extensions[comboBoxExtension.SelectedIndex];
			for (int i = 0; i < selectedFiles.Count; i++)
			{
				FileNode fileNode = ((FileNodeListViewItem)selectedFiles[i]).FileNode;
				if (selectedFiles.Count == 1)
				{
					// With one row the chosen path is used whole, with its extension replaced by
					// the format's.
					fileNode.OutputFileName = Path.ChangeExtension(textBoxOutputFile.Text, extension);
				}
				else
				{
					// Each row keeps its base name, in the chosen folder or else in its own one.
					string folder = TmpPath != "" ? TmpPath : Path.GetDirectoryName(fileNode.OutputFileName);
					// With no folder picked, rows out\a.old and other\b.old become out\a and
					// other\b, each followed by the chosen extension.
					fileNode.OutputFileName = Path.Combine(folder, Path.GetFileNameWithoutExtension(fileNode.OutputFileName) + extension);
				}
				// Folder, short name and log name all derive from the new output name so they stay
				// in step; the log lies beside the output with .log.
				fileNode.OutputFilePath = Path.GetDirectoryName(fileNode.OutputFileName);
				fileNode.OutputFileNameShort = Path.GetFileName(fileNode.OutputFileName);
				fileNode.LogFileName = Path.ChangeExtension(fileNode.OutputFileName, ".log");
				((FromMdpConfig)fileNode.CnfData).Extension = comboBoxExtension.SelectedIndex;
			}
		}

		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			// Needs DefaultCnf set; when the index changes, SelectedIndexChanged renames a single
			// row and enables OK.
			comboBoxExtension.SelectedIndex = defaultCnf.Extension;
		}

		private void buttonSetDefault_Click(object sender, System.EventArgs e)
		{
			if (comboBoxExtension.SelectedIndex >= 0)
			{
				// Changes the default object at once, even if the dialog is then cancelled; with
				// no format chosen it is left alone.
				defaultCnf.Extension = comboBoxExtension.SelectedIndex;
			}
		}
	}
}
