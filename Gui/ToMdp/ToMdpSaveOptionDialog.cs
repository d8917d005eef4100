/*
 * A modal form that edits output settings for one or several selected file nodes: save format,
 * encoding, kernel version, and output name or folder. When OK is pressed it writes those settings
 * back into each node's config. FillParameters must run first. It stores the list, then fills the
 * controls either from the single node's config or from a merged config that marks differing
 * fields as mixed. SetRadioButtons pushes a config into the controls, while the radio and combo
 * handlers keep the output extension and the OK button in step. selectedFiles, TmpPath and
 * OverwriteFileName are shared by the handlers and read by buttonOK_Click, which fills paths, log
 * names and config fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Gui.Utils;
using Gui.Translator.ToMdp;

namespace Gui.ToMdp
{
	/// <summary>
	/// Summary description for ToMdpSaveOptionDialog.
	/// </summary>
	public class ToMdpSaveOptionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// This must be set before the Default or Set Default buttons are used.
		/// </summary>
		ToMdpConfig defaultCnf;
		public ToMdpConfig DefaultCnf
		{
			get
			{
				return defaultCnf;
			}
			set
			{
				defaultCnf = value;
			}
		}
		/// <summary>
		/// Holds the FileNodeListViewItem objects passed to FillParameters. Its Count chooses
		/// between single-file and multi-file behaviour in every handler, so a handler running
		/// before FillParameters would fail on null.
		/// </summary>
		ArrayList selectedFiles;
		
		private System.Windows.Forms.GroupBox groupBoxSaveAs;
		private System.Windows.Forms.ComboBox comboBoxAcisVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButtonMdz;
		private System.Windows.Forms.RadioButton radioButtonSat;
		private System.Windows.Forms.RadioButton radioButtonMdp;
		private System.Windows.Forms.GroupBox groupBoxFileType;
		private System.Windows.Forms.RadioButton radioButtonBinary;
		private System.Windows.Forms.RadioButton radioButtonASCII;
		private System.Windows.Forms.TextBox textBoxOutputFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonOutputFile;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.Button buttonSetDefault;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.SaveFileDialog saveFileDialog;
		public System.Windows.Forms.FolderBrowserDialog saveFileFolderDialog;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set only in multi-file mode, by the folder browser or by the Default button.
		/// buttonOK_Click treats an empty value as "keep each file's own folder".
		/// </summary>
		string TmpPath = "";
		// An existing file that the user agreed to overwrite; it is deleted when OK is pressed.
		string OverwriteFileName = "";

		public ToMdpSaveOptionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Combo entries keep the order of AcisVersions, so a config's AcisVersion is used
			// directly as the combo index.
			for (int i = 0; i < ToMdpConfig.AcisVersions.Length; i++)
			{
				comboBoxAcisVersion.Items.Add(ToMdpConfig.AcisVersions[i]);
			}
			TmpPath = "";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToMdpSaveOptionDialog));
			this.groupBoxSaveAs = new System.Windows.Forms.GroupBox();
			this.comboBoxAcisVersion = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonMdz = new System.Windows.Forms.RadioButton();
			this.radioButtonSat = new System.Windows.Forms.RadioButton();
			this.radioButtonMdp = new System.Windows.Forms.RadioButton();
			this.groupBoxFileType = new System.Windows.Forms.GroupBox();
			this.radioButtonBinary = new System.Windows.Forms.RadioButton();
			this.radioButtonASCII = new System.Windows.Forms.RadioButton();
			this.textBoxOutputFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOutputFile = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.buttonSetDefault = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveFileFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBoxSaveAs.SuspendLayout();
			this.groupBoxFileType.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxSaveAs
			// 
			this.groupBoxSaveAs.AccessibleDescription = ((string)(resources.GetObject("groupBoxSaveAs.AccessibleDescription")));
			this.groupBoxSaveAs.AccessibleName = ((string)(resources.GetObject("groupBoxSaveAs.AccessibleName")));
			this.groupBoxSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSaveAs.Anchor")));
			this.groupBoxSaveAs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSaveAs.BackgroundImage")));
			this.groupBoxSaveAs.Controls.Add(this.comboBoxAcisVersion);
			this.groupBoxSaveAs.Controls.Add(this.label1);
			this.groupBoxSaveAs.Controls.Add(this.radioButtonMdz);
			this.groupBoxSaveAs.Controls.Add(this.radioButtonSat);
			this.groupBoxSaveAs.Controls.Add(this.radioButtonMdp);
			this.groupBoxSaveAs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSaveAs.Dock")));
			this.groupBoxSaveAs.Enabled = ((bool)(resources.GetObject("groupBoxSaveAs.Enabled")));
			this.groupBoxSaveAs.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSaveAs.Font")));
			this.groupBoxSaveAs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSaveAs.ImeMode")));
			this.groupBoxSaveAs.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSaveAs.Location")));
			this.groupBoxSaveAs.Name = "groupBoxSaveAs";
			this.groupBoxSaveAs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSaveAs.RightToLeft")));
			this.groupBoxSaveAs.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSaveAs.Size")));
			this.groupBoxSaveAs.TabIndex = ((int)(resources.GetObject("groupBoxSaveAs.TabIndex")));
			this.groupBoxSaveAs.TabStop = false;
			this.groupBoxSaveAs.Text = resources.GetString("groupBoxSaveAs.Text");
			this.groupBoxSaveAs.Visible = ((bool)(resources.GetObject("groupBoxSaveAs.Visible")));
			// 
			// comboBoxAcisVersion
			// 
			this.comboBoxAcisVersion.AccessibleDescription = resources.GetString("comboBoxAcisVersion.AccessibleDescription");
			this.comboBoxAcisVersion.AccessibleName = resources.GetString("comboBoxAcisVersion.AccessibleName");
			this.comboBoxAcisVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxAcisVersion.Anchor")));
			this.comboBoxAcisVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxAcisVersion.BackgroundImage")));
			this.comboBoxAcisVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxAcisVersion.Dock")));
			this.comboBoxAcisVersion.Enabled = ((bool)(resources.GetObject("comboBoxAcisVersion.Enabled")));
			this.comboBoxAcisVersion.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxAcisVersion.Font")));
			this.comboBoxAcisVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxAcisVersion.ImeMode")));
			this.comboBoxAcisVersion.IntegralHeight = ((bool)(resources.GetObject("comboBoxAcisVersion.IntegralHeight")));
			this.comboBoxAcisVersion.ItemHeight = ((int)(resources.GetObject("comboBoxAcisVersion.ItemHeight")));
			this.comboBoxAcisVersion.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxAcisVersion.Location")));
			this.comboBoxAcisVersion.MaxDropDownItems = ((int)(resources.GetObject("comboBoxAcisVersion.MaxDropDownItems")));
			this.comboBoxAcisVersion.MaxLength = ((int)(resources.GetObject("comboBoxAcisVersion.MaxLength")));
			this.comboBoxAcisVersion.Name = "comboBoxAcisVersion";
			this.comboBoxAcisVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxAcisVersion.RightToLeft")));
			this.comboBoxAcisVersion.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxAcisVersion.Size")));
			this.comboBoxAcisVersion.TabIndex = ((int)(resources.GetObject("comboBoxAcisVersion.TabIndex")));
			this.comboBoxAcisVersion.Text = resources.GetString("comboBoxAcisVersion.Text");
			this.comboBoxAcisVersion.Visible = ((bool)(resources.GetObject("comboBoxAcisVersion.Visible")));
			this.comboBoxAcisVersion.SelectedIndexChanged += new System.EventHandler(this.comboBoxAcisVersion_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// radioButtonMdz
			// 
			this.radioButtonMdz.AccessibleDescription = resources.GetString("radioButtonMdz.AccessibleDescription");
			this.radioButtonMdz.AccessibleName = resources.GetString("radioButtonMdz.AccessibleName");
			this.radioButtonMdz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMdz.Anchor")));
			this.radioButtonMdz.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMdz.Appearance")));
			this.radioButtonMdz.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMdz.BackgroundImage")));
			this.radioButtonMdz.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdz.CheckAlign")));
			this.radioButtonMdz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMdz.Dock")));
			this.radioButtonMdz.Enabled = ((bool)(resources.GetObject("radioButtonMdz.Enabled")));
			this.radioButtonMdz.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMdz.FlatStyle")));
			this.radioButtonMdz.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMdz.Font")));
			this.radioButtonMdz.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMdz.Image")));
			this.radioButtonMdz.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdz.ImageAlign")));
			this.radioButtonMdz.ImageIndex = ((int)(resources.GetObject("radioButtonMdz.ImageIndex")));
			this.radioButtonMdz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMdz.ImeMode")));
			this.radioButtonMdz.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMdz.Location")));
			this.radioButtonMdz.Name = "radioButtonMdz";
			this.radioButtonMdz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMdz.RightToLeft")));
			this.radioButtonMdz.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMdz.Size")));
			this.radioButtonMdz.TabIndex = ((int)(resources.GetObject("radioButtonMdz.TabIndex")));
			this.radioButtonMdz.Text = resources.GetString("radioButtonMdz.Text");
			this.radioButtonMdz.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdz.TextAlign")));
			this.radioButtonMdz.Visible = ((bool)(resources.GetObject("radioButtonMdz.Visible")));
			this.radioButtonMdz.CheckedChanged += new System.EventHandler(this.radioButtonMdz_CheckedChanged);
			// 
			// radioButtonSat
			// 
			this.radioButtonSat.AccessibleDescription = resources.GetString("radioButtonSat.AccessibleDescription");
			this.radioButtonSat.AccessibleName = resources.GetString("radioButtonSat.AccessibleName");
			this.radioButtonSat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonSat.Anchor")));
			this.radioButtonSat.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonSat.Appearance")));
			this.radioButtonSat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonSat.BackgroundImage")));
			this.radioButtonSat.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSat.CheckAlign")));
			this.radioButtonSat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonSat.Dock")));
			this.radioButtonSat.Enabled = ((bool)(resources.GetObject("radioButtonSat.Enabled")));
			this.radioButtonSat.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonSat.FlatStyle")));
			this.radioButtonSat.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonSat.Font")));
			this.radioButtonSat.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSat.Image")));
			this.radioButtonSat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSat.ImageAlign")));
			this.radioButtonSat.ImageIndex = ((int)(resources.GetObject("radioButtonSat.ImageIndex")));
			this.radioButtonSat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonSat.ImeMode")));
			this.radioButtonSat.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonSat.Location")));
			this.radioButtonSat.Name = "radioButtonSat";
			this.radioButtonSat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonSat.RightToLeft")));
			this.radioButtonSat.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonSat.Size")));
			this.radioButtonSat.TabIndex = ((int)(resources.GetObject("radioButtonSat.TabIndex")));
			this.radioButtonSat.Text = resources.GetString("radioButtonSat.Text");
			this.radioButtonSat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonSat.TextAlign")));
			this.radioButtonSat.Visible = ((bool)(resources.GetObject("radioButtonSat.Visible")));
			this.radioButtonSat.CheckedChanged += new System.EventHandler(this.radioButtonSat_CheckedChanged);
			// 
			// radioButtonMdp
			// 
			this.radioButtonMdp.AccessibleDescription = resources.GetString("radioButtonMdp.AccessibleDescription");
			this.radioButtonMdp.AccessibleName = resources.GetString("radioButtonMdp.AccessibleName");
			this.radioButtonMdp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonMdp.Anchor")));
			this.radioButtonMdp.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonMdp.Appearance")));
			this.radioButtonMdp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonMdp.BackgroundImage")));
			this.radioButtonMdp.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdp.CheckAlign")));
			this.radioButtonMdp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonMdp.Dock")));
			this.radioButtonMdp.Enabled = ((bool)(resources.GetObject("radioButtonMdp.Enabled")));
			this.radioButtonMdp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonMdp.FlatStyle")));
			this.radioButtonMdp.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonMdp.Font")));
			this.radioButtonMdp.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonMdp.Image")));
			this.radioButtonMdp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdp.ImageAlign")));
			this.radioButtonMdp.ImageIndex = ((int)(resources.GetObject("radioButtonMdp.ImageIndex")));
			this.radioButtonMdp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonMdp.ImeMode")));
			this.radioButtonMdp.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonMdp.Location")));
			this.radioButtonMdp.Name = "radioButtonMdp";
			this.radioButtonMdp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonMdp.RightToLeft")));
			this.radioButtonMdp.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonMdp.Size")));
			this.radioButtonMdp.TabIndex = ((int)(resources.GetObject("radioButtonMdp.TabIndex")));
			this.radioButtonMdp.Text = resources.GetString("radioButtonMdp.Text");
			this.radioButtonMdp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonMdp.TextAlign")));
			this.radioButtonMdp.Visible = ((bool)(resources.GetObject("radioButtonMdp.Visible")));
			this.radioButtonMdp.CheckedChanged += new System.EventHandler(this.radioButtonMdp_CheckedChanged);
			// 
			// groupBoxFileType
			// 
			this.groupBoxFileType.AccessibleDescription = ((string)(resources.GetObject("groupBoxFileType.AccessibleDescription")));
			this.groupBoxFileType.AccessibleName = ((string)(resources.GetObject("groupBoxFileType.AccessibleName")));
			this.groupBoxFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxFileType.Anchor")));
			this.groupBoxFileType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxFileType.BackgroundImage")));
			this.groupBoxFileType.Controls.Add(this.radioButtonBinary);
			this.groupBoxFileType.Controls.Add(this.radioButtonASCII);
			this.groupBoxFileType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxFileType.Dock")));
			this.groupBoxFileType.Enabled = ((bool)(resources.GetObject("groupBoxFileType.Enabled")));
			this.groupBoxFileType.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxFileType.Font")));
			this.groupBoxFileType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxFileType.ImeMode")));
			this.groupBoxFileType.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxFileType.Location")));
			this.groupBoxFileType.Name = "groupBoxFileType";
			this.groupBoxFileType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxFileType.RightToLeft")));
			this.groupBoxFileType.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxFileType.Size")));
			this.groupBoxFileType.TabIndex = ((int)(resources.GetObject("groupBoxFileType.TabIndex")));
			this.groupBoxFileType.TabStop = false;
			this.groupBoxFileType.Text = resources.GetString("groupBoxFileType.Text");
			this.groupBoxFileType.Visible = ((bool)(resources.GetObject("groupBoxFileType.Visible")));
			// 
			// radioButtonBinary
			// 
			this.radioButtonBinary.AccessibleDescription = resources.GetString("radioButtonBinary.AccessibleDescription");
			this.radioButtonBinary.AccessibleName = resources.GetString("radioButtonBinary.AccessibleName");
			this.radioButtonBinary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonBinary.Anchor")));
			this.radioButtonBinary.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonBinary.Appearance")));
			this.radioButtonBinary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonBinary.BackgroundImage")));
			this.radioButtonBinary.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBinary.CheckAlign")));
			this.radioButtonBinary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonBinary.Dock")));
			this.radioButtonBinary.Enabled = ((bool)(resources.GetObject("radioButtonBinary.Enabled")));
			this.radioButtonBinary.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonBinary.FlatStyle")));
			this.radioButtonBinary.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonBinary.Font")));
			this.radioButtonBinary.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBinary.Image")));
			this.radioButtonBinary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBinary.ImageAlign")));
			this.radioButtonBinary.ImageIndex = ((int)(resources.GetObject("radioButtonBinary.ImageIndex")));
			this.radioButtonBinary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonBinary.ImeMode")));
			this.radioButtonBinary.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonBinary.Location")));
			this.radioButtonBinary.Name = "radioButtonBinary";
			this.radioButtonBinary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonBinary.RightToLeft")));
			this.radioButtonBinary.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonBinary.Size")));
			this.radioButtonBinary.TabIndex = ((int)(resources.GetObject("radioButtonBinary.TabIndex")));
			this.radioButtonBinary.Text = resources.GetString("radioButtonBinary.Text");
			this.radioButtonBinary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBinary.TextAlign")));
			this.radioButtonBinary.Visible = ((bool)(resources.GetObject("radioButtonBinary.Visible")));
			this.radioButtonBinary.CheckedChanged += new System.EventHandler(this.radioButtonBinary_CheckedChanged);
			// 
			// radioButtonASCII
			// 
			this.radioButtonASCII.AccessibleDescription = resources.GetString("radioButtonASCII.AccessibleDescription");
			this.radioButtonASCII.AccessibleName = resources.GetString("radioButtonASCII.AccessibleName");
			this.radioButtonASCII.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonASCII.Anchor")));
			this.radioButtonASCII.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonASCII.Appearance")));
			this.radioButtonASCII.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonASCII.BackgroundImage")));
			this.radioButtonASCII.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonASCII.CheckAlign")));
			this.radioButtonASCII.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonASCII.Dock")));
			this.radioButtonASCII.Enabled = ((bool)(resources.GetObject("radioButtonASCII.Enabled")));
			this.radioButtonASCII.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonASCII.FlatStyle")));
			this.radioButtonASCII.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonASCII.Font")));
			this.radioButtonASCII.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonASCII.Image")));
			this.radioButtonASCII.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonASCII.ImageAlign")));
			this.radioButtonASCII.ImageIndex = ((int)(resources.GetObject("radioButtonASCII.ImageIndex")));
			this.radioButtonASCII.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonASCII.ImeMode")));
			this.radioButtonASCII.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonASCII.Location")));
			this.radioButtonASCII.Name = "radioButtonASCII";
			this.radioButtonASCII.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonASCII.RightToLeft")));
			this.radioButtonASCII.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonASCII.Size")));
			this.radioButtonASCII.TabIndex = ((int)(resources.GetObject("radioButtonASCII.TabIndex")));
			this.radioButtonASCII.Text = resources.GetString("radioButtonASCII.Text");
			this.radioButtonASCII.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonASCII.TextAlign")));
			this.radioButtonASCII.Visible = ((bool)(resources.GetObject("radioButtonASCII.Visible")));
			this.radioButtonASCII.CheckedChanged += new System.EventHandler(this.radioButtonASCII_CheckedChanged);
			// 
			// textBoxOutputFile
			// 
			this.textBoxOutputFile.AccessibleDescription = resources.GetString("textBoxOutputFile.AccessibleDescription");
			this.textBoxOutputFile.AccessibleName = resources.GetString("textBoxOutputFile.AccessibleName");
			this.textBoxOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxOutputFile.Anchor")));
			this.textBoxOutputFile.AutoSize = ((bool)(resources.GetObject("textBoxOutputFile.AutoSize")));
			this.textBoxOutputFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxOutputFile.BackgroundImage")));
			this.textBoxOutputFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxOutputFile.Dock")));
			this.textBoxOutputFile.Enabled = ((bool)(resources.GetObject("textBoxOutputFile.Enabled")));
			this.textBoxOutputFile.Font = ((System.Drawing.Font)(resources.GetObject("textBoxOutputFile.Font")));
			this.textBoxOutputFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxOutputFile.ImeMode")));
			this.textBoxOutputFile.Location = ((System.Drawing.Point)(resources.GetObject("textBoxOutputFile.Location")));
			this.textBoxOutputFile.MaxLength = ((int)(resources.GetObject("textBoxOutputFile.MaxLength")));
			this.textBoxOutputFile.Multiline = ((bool)(resources.GetObject("textBoxOutputFile.Multiline")));
			this.textBoxOutputFile.Name = "textBoxOutputFile";
			this.textBoxOutputFile.PasswordChar = ((char)(resources.GetObject("textBoxOutputFile.PasswordChar")));
			this.textBoxOutputFile.ReadOnly = true;
			this.textBoxOutputFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxOutputFile.RightToLeft")));
			this.textBoxOutputFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxOutputFile.ScrollBars")));
			this.textBoxOutputFile.Size = ((System.Drawing.Size)(resources.GetObject("textBoxOutputFile.Size")));
			this.textBoxOutputFile.TabIndex = ((int)(resources.GetObject("textBoxOutputFile.TabIndex")));
			this.textBoxOutputFile.Text = resources.GetString("textBoxOutputFile.Text");
			this.textBoxOutputFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxOutputFile.TextAlign")));
			this.textBoxOutputFile.Visible = ((bool)(resources.GetObject("textBoxOutputFile.Visible")));
			this.textBoxOutputFile.WordWrap = ((bool)(resources.GetObject("textBoxOutputFile.WordWrap")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// buttonOutputFile
			// 
			this.buttonOutputFile.AccessibleDescription = resources.GetString("buttonOutputFile.AccessibleDescription");
			this.buttonOutputFile.AccessibleName = resources.GetString("buttonOutputFile.AccessibleName");
			this.buttonOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOutputFile.Anchor")));
			this.buttonOutputFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOutputFile.BackgroundImage")));
			this.buttonOutputFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOutputFile.Dock")));
			this.buttonOutputFile.Enabled = ((bool)(resources.GetObject("buttonOutputFile.Enabled")));
			this.buttonOutputFile.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOutputFile.FlatStyle")));
			this.buttonOutputFile.Font = ((System.Drawing.Font)(resources.GetObject("buttonOutputFile.Font")));
			this.buttonOutputFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonOutputFile.Image")));
			this.buttonOutputFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOutputFile.ImageAlign")));
			this.buttonOutputFile.ImageIndex = ((int)(resources.GetObject("buttonOutputFile.ImageIndex")));
			this.buttonOutputFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOutputFile.ImeMode")));
			this.buttonOutputFile.Location = ((System.Drawing.Point)(resources.GetObject("buttonOutputFile.Location")));
			this.buttonOutputFile.Name = "buttonOutputFile";
			this.buttonOutputFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOutputFile.RightToLeft")));
			this.buttonOutputFile.Size = ((System.Drawing.Size)(resources.GetObject("buttonOutputFile.Size")));
			this.buttonOutputFile.TabIndex = ((int)(resources.GetObject("buttonOutputFile.TabIndex")));
			this.buttonOutputFile.Text = resources.GetString("buttonOutputFile.Text");
			this.buttonOutputFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOutputFile.TextAlign")));
			this.buttonOutputFile.Visible = ((bool)(resources.GetObject("buttonOutputFile.Visible")));
			this.buttonOutputFile.Click += new System.EventHandler(this.buttonOutputFile_Click);
			// 
			// buttonDefault
			// 
			this.buttonDefault.AccessibleDescription = resources.GetString("buttonDefault.AccessibleDescription");
			this.buttonDefault.AccessibleName = resources.GetString("buttonDefault.AccessibleName");
			this.buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDefault.Anchor")));
			this.buttonDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDefault.BackgroundImage")));
			this.buttonDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDefault.Dock")));
			this.buttonDefault.Enabled = ((bool)(resources.GetObject("buttonDefault.Enabled")));
			this.buttonDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDefault.FlatStyle")));
			this.buttonDefault.Font = ((System.Drawing.Font)(resources.GetObject("buttonDefault.Font")));
			this.buttonDefault.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefault.Image")));
			this.buttonDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDefault.ImageAlign")));
			this.buttonDefault.ImageIndex = ((int)(resources.GetObject("buttonDefault.ImageIndex")));
			this.buttonDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDefault.ImeMode")));
			this.buttonDefault.Location = ((System.Drawing.Point)(resources.GetObject("buttonDefault.Location")));
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDefault.RightToLeft")));
			this.buttonDefault.Size = ((System.Drawing.Size)(resources.GetObject("buttonDefault.Size")));
			this.buttonDefault.TabIndex = ((int)(resources.GetObject("buttonDefault.TabIndex")));
			this.buttonDefault.Text = resources.GetString("buttonDefault.Text");
			this.buttonDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDefault.TextAlign")));
			this.buttonDefault.Visible = ((bool)(resources.GetObject("buttonDefault.Visible")));
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// buttonSetDefault
			// 
			this.buttonSetDefault.AccessibleDescription = resources.GetString("buttonSetDefault.AccessibleDescription");
			this.buttonSetDefault.AccessibleName = resources.GetString("buttonSetDefault.AccessibleName");
			this.buttonSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSetDefault.Anchor")));
			this.buttonSetDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSetDefault.BackgroundImage")));
			this.buttonSetDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSetDefault.Dock")));
			this.buttonSetDefault.Enabled = ((bool)(resources.GetObject("buttonSetDefault.Enabled")));
			this.buttonSetDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSetDefault.FlatStyle")));
			this.buttonSetDefault.Font = ((System.Drawing.Font)(resources.GetObject("buttonSetDefault.Font")));
			this.buttonSetDefault.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetDefault.Image")));
			this.buttonSetDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSetDefault.ImageAlign")));
			this.buttonSetDefault.ImageIndex = ((int)(resources.GetObject("buttonSetDefault.ImageIndex")));
			this.buttonSetDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSetDefault.ImeMode")));
			this.buttonSetDefault.Location = ((System.Drawing.Point)(resources.GetObject("buttonSetDefault.Location")));
			this.buttonSetDefault.Name = "buttonSetDefault";
			this.buttonSetDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSetDefault.RightToLeft")));
			this.buttonSetDefault.Size = ((System.Drawing.Size)(resources.GetObject("buttonSetDefault.Size")));
			this.buttonSetDefault.TabIndex = ((int)(resources.GetObject("buttonSetDefault.TabIndex")));
			this.buttonSetDefault.Text = resources.GetString("buttonSetDefault.Text");
			this.buttonSetDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSetDefault.TextAlign")));
			this.buttonSetDefault.Visible = ((bool)(resources.GetObject("buttonSetDefault.Visible")));
			this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "mdp";
			this.saveFileDialog.Filter = resources.GetString("saveFileDialog.Filter");
			this.saveFileDialog.Title = resources.GetString("saveFileDialog.Title");
			// 
			// saveFileFolderDialog
			// 
			this.saveFileFolderDialog.Description = resources.GetString("saveFileFolderDialog.Description");
			this.saveFileFolderDialog.SelectedPath = resources.GetString("saveFileFolderDialog.SelectedPath");
			// 
			// ToMdpSaveOptionDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxSaveAs);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonSetDefault);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.buttonOutputFile);
			this.Controls.Add(this.textBoxOutputFile);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBoxFileType);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ToMdpSaveOptionDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.groupBoxSaveAs.ResumeLayout(false);
			this.groupBoxFileType.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOutputFile_Click(object sender, System.EventArgs e)
		{
			// The built-in overwrite prompt is off because this method asks itself. If the user
			// agrees, the existing file is deleted when OK is pressed. The chosen name is kept
			// either way.
			saveFileDialog.OverwritePrompt = false;
			// One file gets a full name from the save dialog. Several files get only a folder,
			// because each keeps its own base name.
			if (selectedFiles.Count == 1)
			{
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					textBoxOutputFile.Text = saveFileDialog.FileName;
					if (File.Exists(saveFileDialog.FileName))
					{
						DialogResult result = MessageBox.Show(ResourceManager.GetString("string.overwriteFile"), 
							this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
						if (result == DialogResult.OK)
						{
							// buttonOK_Click deletes this file only if the text box still holds
							// exactly this string. Switching format afterwards rewrites the
							// extension in the text box, so the deletion no longer happens.
							OverwriteFileName = saveFileDialog.FileName;
						}
					}
				}
			}
			else
			{
				if (saveFileFolderDialog.ShowDialog() == DialogResult.OK)
				{
					// The chosen folder is applied to every file when OK is pressed. If no folder
					// was chosen, each file stays in its own folder.
					TmpPath = saveFileFolderDialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// The list must not be empty, and each item must be a FileNodeListViewItem whose CnfData
		/// is a ToMdpConfig. This call sets selectedFiles, which every handler reads, so it must
		/// come before the dialog is shown.
		/// </summary>
		public void FillParameters(ArrayList fileList)
		{
			// Both fields are reset so a reused dialog does not carry over the previous folder or
			// overwrite target.
			selectedFiles = fileList;
			TmpPath = "";
			OverwriteFileName = "";
			FileNode fileNode;
			ToMdpConfig cnfData;
			if (fileList.Count == 1)
			{
				fileNode = ((FileNodeListViewItem)fileList[0]).FileNode;
				textBoxOutputFile.Text = fileNode.OutputFileName;
				textBoxOutputFile.Enabled = true;
				buttonOutputFile.Enabled = true;
				// SetRadioButtons ends in EnableOKButton, which recomputes this from the controls.
				buttonOK.Enabled = true;
				cnfData = (ToMdpConfig)fileNode.CnfData;
			}
			else
			{
				// In multi-file mode the text box holds only an extension.
				// ChangeOutputFilenameExtension writes it at 655.
				textBoxOutputFile.Text = "";
				textBoxOutputFile.Enabled = false;
				ToMdpConfig calcCnf = new ToMdpConfig();
				// The combined settings start from the first file. The loop then resets each field
				// that differs in any file, which also disables OK until the user picks a value where
				// one is needed.
				calcCnf.AcisVersion = ((ToMdpConfig)(((FileNodeListViewItem)fileList[0]).FileNode.CnfData)).AcisVersion;
				calcCnf.FileType = ((ToMdpConfig)(((FileNodeListViewItem)fileList[0]).FileNode.CnfData)).FileType;
				calcCnf.SaveType = ((ToMdpConfig)(((FileNodeListViewItem)fileList[0]).FileNode.CnfData)).SaveType;
				calcCnf.SpaceEVersion = ((ToMdpConfig)(((FileNodeListViewItem)fileList[0]).FileNode.CnfData)).SpaceEVersion;
				// The loop begins at the first file, which matches itself. Once a field is marked
				// mixed, every later file also differs from the marker, so it stays mixed. For
				// example, save types Mdp, Sat, Mdp give None at the second file and None again at
				// the third.
				for (int i = 0; i < fileList.Count; i++)
				{
					if (((ToMdpConfig)(((FileNodeListViewItem)fileList[i]).FileNode.CnfData)).FileType != calcCnf.FileType)
					{
						calcCnf.FileType = EFileType.None;
						buttonOK.Enabled = false;
					}
					if (((ToMdpConfig)(((FileNodeListViewItem)fileList[i]).FileNode.CnfData)).SaveType != calcCnf.SaveType)
					{
						calcCnf.SaveType = ESaveType.None;
						buttonOK.Enabled = false;
					}
					if (((ToMdpConfig)(((FileNodeListViewItem)fileList[i]).FileNode.CnfData)).AcisVersion != calcCnf.AcisVersion)
					{
						// Setting the version to AcisVersions.Length marks mixed versions across
						// the files. It is one past the last valid index, so SetRadioButtons must
						// check for it before using it as a combo index.
						calcCnf.AcisVersion = ToMdpConfig.AcisVersions.Length;
						buttonOK.Enabled = false;
					}
				}
				// Any earlier disabling of OK is replaced here, because SetRadioButtons finishes
				// by calling EnableOKButton on the state it shows.
				SetRadioButtons(calcCnf);
				ChangeOutputFilenameExtension();
				return;
			}
			SetRadioButtons(cnfData);
		}

		/// <summary>
		/// Setting Checked on a radio button raises its CheckedChanged handler, so these
		/// assignments also refresh the extension and OK state. The encoding lines come after each
		/// save-type line, so the config's encoding wins over the ASCII that the Sat handler sets.
		/// </summary>
		private void SetRadioButtons(ToMdpConfig cnfData)
		{
			if (cnfData.SaveType == ESaveType.Mdp)
			{
				radioButtonMdp.Checked = true;
				if (cnfData.FileType == EFileType.ASCII)
				{
					radioButtonASCII.Checked = true;
				}
				else if (cnfData.FileType == EFileType.Binary)
				{
					radioButtonBinary.Checked = true;
				}
				groupBoxFileType.Enabled = true;
			}
			else if (cnfData.SaveType == ESaveType.Mdz)
			{
				radioButtonMdz.Checked = true;
				// The compressed package is always binary, so the encoding choice is locked.
				radioButtonBinary.Checked = true;
				groupBoxFileType.Enabled = false;
			}
			else if (cnfData.SaveType == ESaveType.Sat)
			{
				radioButtonSat.Checked = true;
				if (cnfData.FileType == EFileType.ASCII)
				{
					radioButtonASCII.Checked = true;
				}
				else if (cnfData.FileType == EFileType.Binary)
				{
					radioButtonBinary.Checked = true;
				}
				groupBoxFileType.Enabled = false;
			}
			else
			{
				// Mixed save types: no save type is shown, so OK waits for one to be picked.
				radioButtonMdp.Checked = false;
				radioButtonMdz.Checked = false;
				radioButtonSat.Checked = false;
				// With mixed save types but one shared encoding, that encoding is still shown.
				radioButtonASCII.Checked = cnfData.FileType == EFileType.ASCII;
				radioButtonBinary.Checked = cnfData.FileType == EFileType.Binary;
			}
			if (cnfData.FileType == EFileType.None)
			{
				// Mixed file types: neither is shown.
				radioButtonASCII.Checked = false;
				radioButtonBinary.Checked = false;
			}
			// The combo holds exactly AcisVersions.Length items, so valid indexes run from 0 to
			// Length-1. With 5 versions the mixed marker is 5, which SelectedIndex would reject,
			// so it becomes -1 instead.
			if (cnfData.AcisVersion == ToMdpConfig.AcisVersions.Length)
			{
				comboBoxAcisVersion.SelectedIndex = -1;
			}
			else
			{
				comboBoxAcisVersion.SelectedIndex = cnfData.AcisVersion;
			}
			EnableOKButton();
		}

		/// <summary>
		/// Called only by the Default button. One file keeps its name and gets the new folder.
		/// Several files only record the folder in TmpPath for buttonOK_Click to apply.
		/// </summary>
		private void SetOutputFilename(string path)
		{
			if (path != "")
			{
				if (selectedFiles.Count == 1)
				{
					FileInfo fi = new FileInfo(textBoxOutputFile.Text);
					string filename = fi.Name;
					textBoxOutputFile.Text = path+"\\"+filename;
				}
				else
				{
					TmpPath = path;
				}
			}
		}

		/// <summary>
		/// OK needs an encoding, a save type and, for Sat only, a selected version. For example,
		/// Sat checked with the combo at -1 leaves OK disabled.
		/// </summary>
		private void EnableOKButton()
		{
			buttonOK.Enabled = true;
			if (radioButtonASCII.Checked == false && radioButtonBinary.Checked == false)
			{
				buttonOK.Enabled = false;
			}
			if (radioButtonMdp.Checked == false && radioButtonMdz.Checked == false && radioButtonSat.Checked == false)
			{
				buttonOK.Enabled = false;
			}
			// Mixed versions need a version picked only where it is used, for the kernel format.
			if (radioButtonSat.Checked == true && comboBoxAcisVersion.SelectedIndex == -1)
			{
				buttonOK.Enabled = false;
			}
		}

		/// <summary>
		/// The button's DialogResult closes the dialog after this handler returns, so nothing here
		/// can keep it open. The first part sets paths and the loop at 808 sets formats.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (selectedFiles.Count == 1)
			{
				FileInfo fi = new FileInfo(textBoxOutputFile.Text);
				FileNode fileNode = ((FileNodeListViewItem)selectedFiles[0]).FileNode;
				fileNode.OutputFileName = textBoxOutputFile.Text;
				fileNode.OutputFilePath = fi.DirectoryName;
				fileNode.OutputFileNameShort = fi.Name;
				// The log file sits beside the output with ".log" replacing the extension. For
				// example, "C:\out\part.mdp" gives "C:\out\part.log".
				fileNode.LogFileName = fi.FullName.Remove(fi.FullName.Length-fi.Extension.Length, fi.Extension.Length);
				fileNode.LogFileName += ".log";
				// An exception from the delete is ignored, and the new paths are still written.
				if (textBoxOutputFile.Text == OverwriteFileName)
				{
					try
					{
						File.Delete(OverwriteFileName);
					}
					catch {}
				}
			}				
			else
			{
				for (int i = 0; i < selectedFiles.Count; i++)
				{
					FileNode fileNode = ((FileNodeListViewItem)selectedFiles[i]).FileNode;
					// The node's current output name is the base here, not the text box. In this
					// mode the text box holds only the new extension.
					FileInfo fi = new FileInfo(fileNode.OutputFileName);
					if (TmpPath == "")
					{
						// This keeps each file in its own folder and only swaps the extension. For
						// example, "C:\in\part.sat" with ".mdp" gives "C:\in\part.mdp".
						fileNode.OutputFileName = fi.FullName.Remove(fi.FullName.Length-fi.Extension.Length, fi.Extension.Length) + textBoxOutputFile.Text;
						// The folder stays the same. Only the extension of the name changes.
						fileNode.OutputFilePath = fi.DirectoryName;
						fileNode.OutputFileNameShort = fi.Name.Remove(fi.Name.Length-fi.Extension.Length, fi.Extension.Length) + textBoxOutputFile.Text;
						// This is built from the old output name. Since only the extension
						// differs, the log still lands beside the new output, as "C:\in\part.log".
						fileNode.LogFileName = fi.FullName.Remove(fi.FullName.Length-fi.Extension.Length, fi.Extension.Length);
						fileNode.LogFileName += ".log";
					}
					else
					{
						fileNode.OutputFileNameShort = fi.Name.Remove(fi.Name.Length-fi.Extension.Length, fi.Extension.Length) + textBoxOutputFile.Text;
						// A folder chosen through the folder dialog replaces every file's
						// directory but keeps its base name.
						fileNode.OutputFileName = TmpPath + "\\" + fileNode.OutputFileNameShort;
						fileNode.OutputFilePath = TmpPath;
						// fi is rebuilt from the new name so the log follows the new folder. For
						// example, "D:\out\part.mdp" gives "D:\out\part.log".
						fi = new FileInfo(fileNode.OutputFileName);
						fileNode.LogFileName = fi.FullName.Remove(fi.FullName.Length-fi.Extension.Length, fi.Extension.Length);
						fileNode.LogFileName += ".log";
					}
				}
			}
			for (int i = 0; i < selectedFiles.Count; i++)
			{
				FileNode fileNode = ((FileNodeListViewItem)selectedFiles[i]).FileNode;
				ToMdpConfig cnfData = (ToMdpConfig)fileNode.CnfData;

				// If no save type is checked, none of these branches runs and the file keeps its
				// save type. OK stays disabled in that state.
				if (radioButtonMdp.Checked == true)
				{
					cnfData.SaveType = ESaveType.Mdp;
					if (radioButtonASCII.Checked == true)
					{
						cnfData.FileType = EFileType.ASCII;
					}
					else
					{
						cnfData.FileType = EFileType.Binary;
					}
				}
				else if (radioButtonMdz.Checked == true)
				{
					cnfData.SaveType = ESaveType.Mdz;
					cnfData.FileType = EFileType.Binary;
				}
				else if (radioButtonSat.Checked == true)
				{
					cnfData.SaveType = ESaveType.Sat;
					if (radioButtonASCII.Checked == true)
					{
						cnfData.FileType = EFileType.ASCII;
					}
					else
					{
						cnfData.FileType = EFileType.Binary;
					}
				}
				// With mixed versions and none picked, each file keeps its own.
				if (comboBoxAcisVersion.SelectedIndex != -1)
				{
					cnfData.AcisVersion = comboBoxAcisVersion.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// CheckedChanged is raised when this button is cleared as well as when it is set. This
		/// handler therefore also runs when the user switches away from Mdp.
		/// </summary>
		private void radioButtonMdp_CheckedChanged(object sender, System.EventArgs e)
		{
			// The kernel version can only be chosen for the kernel file format.
			comboBoxAcisVersion.Enabled = false;
			groupBoxFileType.Enabled = true;
			ChangeOutputFilenameExtension();
			EnableOKButton();
		}

		private void radioButtonMdz_CheckedChanged(object sender, System.EventArgs e)
		{
			comboBoxAcisVersion.Enabled = false;
			groupBoxFileType.Enabled = false;
			// Changing these buttons raises their own CheckedChanged handlers, which refresh the
			// extension and the OK state again.
			radioButtonASCII.Checked = false;
			radioButtonBinary.Checked = true;
			ChangeOutputFilenameExtension();
			EnableOKButton();
		}

		private void radioButtonSat_CheckedChanged(object sender, System.EventArgs e)
		{
			// The encoding group is locked, so choosing Sat through this button shows ASCII and
			// the user cannot change it.
			comboBoxAcisVersion.Enabled = true;
			groupBoxFileType.Enabled = false;
			radioButtonASCII.Checked = true;
			radioButtonBinary.Checked = false;
			ChangeOutputFilenameExtension();
			EnableOKButton();
		}

		/// <summary>
		/// The version does not affect the file name, so only the OK state is refreshed.
		/// </summary>
		private void comboBoxAcisVersion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableOKButton();
		}

		/// <summary>
		/// The extension does not depend on encoding, so this call only keeps the text box in step
		/// after a change to another button.
		/// </summary>
		private void radioButtonASCII_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangeOutputFilenameExtension();
			EnableOKButton();
		}

		private void radioButtonBinary_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangeOutputFilenameExtension();
			EnableOKButton();
		}

		private void ChangeOutputFilenameExtension()
		{
			// With several files the text box holds only the new extension, for example ".mdp".
			// buttonOK_Click appends that text to each file's name without its extension.
			string filename = "";
			// With several files, filename stays empty, so only the extension is written to the
			// text box.
			if (selectedFiles.Count == 1)
			{
				// A name with no extension has an Extension of "", so nothing is cut. For example,
				// "C:\x\part" becomes "C:\x\part.mdp".
				FileInfo fi = new FileInfo(textBoxOutputFile.Text);
				// The old extension is cut off before the new one is added. For example,
				// "C:\x\part.sat" becomes "C:\x\part" and then "C:\x\part.mdp".
				filename = fi.FullName.Remove(fi.FullName.Length-fi.Extension.Length, fi.Extension.Length);
			}
			if (radioButtonMdp.Checked == true)
			{
				filename += ".mdp";
				// FilterIndex is 1-based. The values 1, 2 and 3 must follow the order of the
				// entries in the resource filter string.
				saveFileDialog.FilterIndex = 1;
			}
			else if (radioButtonMdz.Checked == true)
			{
				filename += ".mdz";
				saveFileDialog.FilterIndex = 2;
			}
			else if (radioButtonSat.Checked == true)
			{
				filename += ".sat";
				saveFileDialog.FilterIndex = 3;
			}
			// Only the single-file case seeds the save dialog's name, since several files use the
			// folder browser instead.
			if (selectedFiles.Count == 1)
			{
				saveFileDialog.FileName = filename;
			}
			textBoxOutputFile.Text = filename;
		}

		/// <summary>
		/// defaultCnf must have been set through DefaultCnf before this runs.
		/// </summary>
		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			SetRadioButtons(defaultCnf);
			ChangeOutputFilenameExtension();
			// The extension is updated first, and then only the folder is replaced. For example,
			// "C:\in\part.mdp" with "D:\out" gives "D:\out\part.mdp". An empty path leaves the
			// output unchanged.
			SetOutputFilename(defaultCnf.OutputPath);
		}

		/// <summary>
		/// Copies what the controls show into defaultCnf. With no save type checked, the stored
		/// save type and encoding are left as they were.
		/// </summary>
		private void buttonSetDefault_Click(object sender, System.EventArgs e)
		{
			if (radioButtonMdp.Checked == true)
			{
				defaultCnf.SaveType = ESaveType.Mdp;
				if (radioButtonASCII.Checked == true)
				{
					defaultCnf.FileType = EFileType.ASCII;
				}
				else
				{
					defaultCnf.FileType = EFileType.Binary;
				}
			}
			else if (radioButtonMdz.Checked == true)
			{
				defaultCnf.SaveType = ESaveType.Mdz;
				defaultCnf.FileType = EFileType.Binary;
			}
			else if (radioButtonSat.Checked == true)
			{
				defaultCnf.SaveType = ESaveType.Sat;
				// For the kernel file format the default is always stored as ASCII, whatever
				// encoding is shown.
				defaultCnf.FileType = EFileType.ASCII;
			}
			// A cleared combo, as after mixed versions, keeps the stored default version.
			if (comboBoxAcisVersion.SelectedIndex != -1)
			{
				defaultCnf.AcisVersion = comboBoxAcisVersion.SelectedIndex;
			}
			// The output folder is only remembered as a default when a single file is being
			// edited.
			if (selectedFiles.Count == 1)
			{
				// DirectoryName is taken from the full path in the text box. For example,
				// "C:\out\part.mdp" stores "C:\out".
				FileInfo fi = new FileInfo(textBoxOutputFile.Text);
				defaultCnf.OutputPath = fi.DirectoryName;
			}
		}
	}
}
