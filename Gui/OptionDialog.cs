/*
 * A base options form that holds a tab control and a button panel, and keeps named presets in
 * PresetOptionsList and a default set in DefaultPrm. Its buttons work through two virtual hooks:
 * SetParametersValues reads the form into a Parameter, and SetOptionsValues writes Parameter
 * values back into the controls. Save uses PresetDialog to add, overwrite or delete presets,
 * Preset lists them in a context menu, and Set Default and Default store and restore DefaultPrm.
 * PresetOptionsList and PresetDialog must be assigned before Save or Preset is clicked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;
using Gui.Translator;

namespace Gui
{
	/// <summary>
	/// Derived class of OptionDialog should be the main form of Gui for configuration
	/// The derived class will only manipulate the parameters of the form
	/// </summary>

	public class OptionDialog : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Holds Parameter entries, and the preset menu and the name list given to PresetDialog are
		/// both built from it in its own order.
		/// </summary>
		public ArrayList			PresetOptionsList;
		private Parameter			defaultPrm;
		public Parameter DefaultPrm
		{
			get{return defaultPrm;}  
			set{defaultPrm = value;} 
		}	
		private PresetDialog		presetDialog;   
		public PresetDialog PresetDialog
		{
			get{return presetDialog;}  
			set{presetDialog = value;} 
		}

		private string				helpFileName;
		public string HelpFileName
		{
			get{return helpFileName;}  
			set{helpFileName = value;} 
		}
		public System.Windows.Forms.Button buttonSetDefault;
		public System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button buttonHelp;
		public System.Windows.Forms.Button buttonDefault;
		public System.Windows.Forms.Button buttonOK;
		public System.Windows.Forms.Button buttonSave;

		public System.Windows.Forms.Panel panelButtons;
		protected System.Windows.Forms.Panel panelTabControl;
		public System.Windows.Forms.TabControl tabControl;
		public System.Windows.Forms.ContextMenu contextMenuPreset;
		public System.Windows.Forms.Button buttonPreset;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Virtual functions which should be implemented in the derived class
		/// </summary>
		public virtual void SetOptionsValues(Parameter[] parameters)
		{}

		/// <summary>
		/// Given a name and the previous Parameter (null when saving a preset), it should return
		/// the form's current values; this base version returns null, so Save and Set Default store
		/// null unless it is overridden.
		/// </summary>
		public virtual Parameter SetParametersValues(string name, Parameter oldParameter)
		{return null;}


		public OptionDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionDialog));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonSetDefault = new System.Windows.Forms.Button();
			this.buttonPreset = new System.Windows.Forms.Button();
			this.panelTabControl = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.contextMenuPreset = new System.Windows.Forms.ContextMenu();
			this.panelButtons.SuspendLayout();
			this.panelTabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonDefault
			// 
			resources.ApplyResources(this.buttonDefault, "buttonDefault");
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			// 
			// panelButtons
			// 
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Controls.Add(this.buttonSetDefault);
			this.panelButtons.Controls.Add(this.buttonPreset);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonHelp);
			this.panelButtons.Controls.Add(this.buttonDefault);
			this.panelButtons.Controls.Add(this.buttonSave);
			this.panelButtons.Name = "panelButtons";
			// 
			// buttonSetDefault
			// 
			resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
			this.buttonSetDefault.Name = "buttonSetDefault";
			this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
			// 
			// buttonPreset
			// 
			resources.ApplyResources(this.buttonPreset, "buttonPreset");
			this.buttonPreset.Name = "buttonPreset";
			this.buttonPreset.Click += new System.EventHandler(this.buttonPreset_Click);
			// 
			// panelTabControl
			// 
			resources.ApplyResources(this.panelTabControl, "panelTabControl");
			this.panelTabControl.Controls.Add(this.tabControl);
			this.panelTabControl.Name = "panelTabControl";
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// contextMenuPreset
			// 
			resources.ApplyResources(this.contextMenuPreset, "contextMenuPreset");
			// 
			// OptionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ControlBox = false;
			this.Controls.Add(this.panelTabControl);
			this.Controls.Add(this.panelButtons);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionDialog";
			this.panelButtons.ResumeLayout(false);
			this.panelTabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The copy is always named "Default" whatever the source name. Each int[] and each
		/// ArrayList gets a new container, so resizing or rewriting them leaves the source alone,
		/// but all other values are added as the same references.
		/// </summary>
		public Parameter CopyParameters(Parameter oldParameters)
		{	
			Parameter	prm = new Parameter("Default");

			IDictionaryEnumerator e = oldParameters.Parameters.GetEnumerator();
			while(e.MoveNext())
			{
				if(e.Value is int[])
				{
					int[]	oldArray = (int[])e.Value;
					int[]	newArray = new int[oldArray.Length];
					oldArray.CopyTo(newArray,0);
					prm.Parameters.Add(e.Key,newArray);
				}
				else if(e.Value is ArrayList)
				{
					ArrayList	oldList = (ArrayList)e.Value;
					ArrayList	newList = new ArrayList(oldList);
					prm.Parameters.Add(e.Key,newList);
				}
				else
					prm.Parameters.Add(e.Key,e.Value);
			}
			return prm;
		}
		

		/// <summary>
		/// On OK, a new name is appended; an existing name is replaced only after the user
		/// confirms, and the replacement goes to the end of the list. On Abort, the chosen preset
		/// is deleted.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			ArrayList	presetNameList = new ArrayList();
			for(int i=0; i<PresetOptionsList.Count; ++i)
				presetNameList.Add(((Parameter)PresetOptionsList[i]).ParameterName);
			PresetDialog.FillPresets(presetNameList);
			// Cleared so the dialog does not open with the name from the previous save.
			PresetDialog.PresetName="";
			DialogResult dialogResult = PresetDialog.ShowDialog();
			if(dialogResult == DialogResult.OK)
			{
				if(!presetNameList.Contains(PresetDialog.PresetName))
					PresetOptionsList.Add(SetParametersValues(PresetDialog.PresetName, null));
				else
				{
					if(MessageBox.Show(ResourceManager.GetString("string.overwritePreset"),this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)== DialogResult.OK)
					{
						//If there is a preset with the same name, than remove it and create a new one
						for(int i=0; i<PresetOptionsList.Count; ++i)
							if(((Parameter)PresetOptionsList[i]).ParameterName == PresetDialog.PresetName)
							{
								// Removes the first entry with that name and stops, so the index
								// is not used after the list shifts.
								PresetOptionsList.RemoveAt(i);
								break;
							}
						PresetOptionsList.Add(SetParametersValues(PresetDialog.PresetName, null));
						return;
					}
				}
			}
			//If dialog is aborted is clicked and there is a name in the selected preset
			//Than remove that preset
			else if(dialogResult == DialogResult.Abort)
			{
				// SelectedPreset is used directly as an index into PresetOptionsList, so it
				// assumes the dialog lists names in the order presetNameList was filled.
				if(PresetDialog.SelectedPreset > -1)
					PresetOptionsList.RemoveAt(PresetDialog.SelectedPreset);
			}
					
		}

		private void buttonPreset_Click(object sender, System.EventArgs e)
		{
			//Create a context menu with the user presets
			contextMenuPreset.MenuItems.Clear();
			for(int i=0; i<PresetOptionsList.Count; ++i)
				contextMenuPreset.MenuItems.Add(((Parameter)PresetOptionsList[i]).ParameterName,new EventHandler(this.OnPresetMenuClick));
			Point	pt = new Point();
			Point	pb = this.buttonPreset.Location;
			// Point at the button's bottom-right corner in panel coordinates; for a 75x23 button
			// at (10,5) this gives (85,28), which is then converted through screen coordinates
			// into form coordinates because the menu is shown relative to the form.
			pt.X = pb.X+this.buttonPreset.Size.Width;
			pt.Y = this.buttonPreset.Location.Y+this.buttonPreset.Size.Height;
			contextMenuPreset.Show(this,this.PointToClient(this.panelButtons.PointToScreen(pt)));
			
		}
		private void OnPresetMenuClick(object sender, System.EventArgs e)
		{
			// The menu is rebuilt from the list on every click, so a menu item's Index equals its
			// preset's list index.
			Parameter	prm = PresetOptionsList[((MenuItem)sender).Index] as Parameter;
			Parameter[] prmArray = new Parameter[1];
			prmArray[0] = prm;
			SetOptionsValues(prmArray);
		}

		private void buttonSetDefault_Click(object sender, System.EventArgs e)
		{
			DefaultPrm = SetParametersValues("Default", DefaultPrm);
		}
		
		private void buttonDefault_Click(object sender, System.EventArgs e)
		{
			Parameter[] prmArray = new Parameter[1];
			prmArray[0] = DefaultPrm;
			SetOptionsValues(prmArray);
		}
		
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process	process = new Process();
			process.StartInfo.UseShellExecute = true;	
			// UseShellExecute makes the shell open the help file with its associated program;
			// Dispose only releases this Process object, and the viewer keeps running.
			process.StartInfo.FileName = Application.StartupPath + "/" + HelpFileName;
			process.Start();			
			process.Dispose();
		}
		
	}
}
