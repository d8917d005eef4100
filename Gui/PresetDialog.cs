/*
 * One editable combo of preset names with Save, Delete and Cancel buttons that each close the
 * dialog through their own DialogResult; the caller fills names with FillPresets and reads
 * PresetName or SelectedPreset afterwards.
 */
using System.Collections;
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// Names a preset to save, or picks one to delete. ShowDialog answers OK to save under
	/// PresetName, Abort to delete SelectedPreset, and Cancel to do nothing.
	/// </summary>
	public class PresetDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		public System.Windows.Forms.ComboBox comboBoxPresets;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonCancel;

		public PresetDialog()
		{
			InitializeComponent();
		}

		public void FillPresets(ArrayList presetNames)
		{
			comboBoxPresets.Items.Clear();
			for (int i = 0; i < presetNames.Count; i++)
			{
				comboBoxPresets.Items.Add(presetNames[i]);
			}
		}

		public string PresetName
		{
			// The combo text, typed or picked, so a new name can be saved; it need not match a
			// listed preset.
			get{return comboBoxPresets.Text;}
			set{comboBoxPresets.Text = value;}
		}

		/// <summary>
		/// The index of the chosen preset, -1 for none.
		/// </summary>
		public int SelectedPreset
		{
			get{return comboBoxPresets.SelectedIndex;}
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.comboBoxPresets = new System.Windows.Forms.ComboBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(12, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 20);
			this.labelName.Text = "Preset name:";
			// 
			// comboBoxPresets
			// 
			this.comboBoxPresets.Location = new System.Drawing.Point(96, 10);
			this.comboBoxPresets.Name = "comboBoxPresets";
			this.comboBoxPresets.Size = new System.Drawing.Size(200, 21);
			this.comboBoxPresets.TabIndex = 0;
			// 
			// buttonSave
			// 
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Location = new System.Drawing.Point(12, 44);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(88, 26);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "Save";
			// 
			// buttonDelete
			// 
			this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.buttonDelete.Location = new System.Drawing.Point(110, 44);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(88, 26);
			this.buttonDelete.TabIndex = 2;
			this.buttonDelete.Text = "Delete";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(208, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 26);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// PresetDialog
			// 
			this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(308, 82);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.comboBoxPresets);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PresetDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Presets";
			this.ResumeLayout(false);
		}
	}
}
