using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using Gui;
using Gui.ToMdp;
using Gui.Utils;
using Gui.Translator.ToMdp;
using Gui.Translator;


namespace UG2MDP
{
	public class UG2MDPMain : Gui.MainForm
	{
		private System.ComponentModel.IContainer components;

		public UG2MDPMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			//
			// Initialize resource strings
			//			
			InitializeControls();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UG2MDPMain));
			this.SuspendLayout();
			// 
			// fileListControl
			// 
			this.fileListControl.Name = "fileListControl";
			// 
			// toolBar
			// 
			this.toolBar.Name = "toolBar";
			// 
			// AddFileDialog
			// 
			this.AddFileDialog.Filter = resources.GetString("AddFileDialog.Filter");
			// 
			// menuItemExit
			// 
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// UG2MDPMain
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "UG2MDPMain";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TranslatorGuiFileName = "ug2mdp";
			this.Closed += new System.EventHandler(this.UG2MDPMain_Closed);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region application Main
		
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{	
			try
			{	
				//Instance of Form that derive from Gui.MainForm
				UG2MDPMain ObjMainForm = new UG2MDPMain();
				
				//Set new trl.exe license for your Converter
				ObjMainForm.TranslatorLicense = new UG2MDPLicense();
					
				//Check license before load default configuration	
				if(ObjMainForm.CheckLicense())
				{
					//Instance of dialog to configure the translation parameters that derive from Gui.OptionDialog
					UG2MDPOptionDialog ObjOptionDialog = new UG2MDPOptionDialog();
					// HelpFileName was read from resources in the constructor, so it is already
					// set here.
					ObjOptionDialog.HelpFileName = ObjMainForm.HelpFileName;

					//Instance of AboutDialog that derive from Gui.AboutDialog
					UG2MDPAboutDialog ObjAboutDialog = new UG2MDPAboutDialog();

					//Instance of dialog to configure the mdp saving options; standard form extracted from Gui.dll library
					ObjMainForm.ToMdpSaveOptionDialog = new ToMdpSaveOptionDialog();

					ObjMainForm.OptionDialog = ObjOptionDialog;//option dialog that derive from Gui.OptionDialog
					ObjMainForm.AboutDialog = ObjAboutDialog;//about dialog that derive from Gui.AboutDialog
					// Set through ObjMainForm.OptionDialog, so the option dialog must be assigned
					// first.
					ObjMainForm.OptionDialog.PresetDialog = new PresetDialog();//standard dialog extracted from Gui.dll library
					ObjOptionDialog.PresetOptionsList = new ArrayList();
					
					//Instance of simple display that derive from  Gui.ProgressBarForm
					ObjMainForm.SimpleDisplay = new UG2MDPSimpleDisplay();	

					// The file name comes from TranslatorGuiFileName, which InitializeComponent
					// set to "ug2mdp". The form must therefore be constructed before this check.
					if(File.Exists(Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg"))
					{
						//Load file translator configuration and parameters
						if(!ObjMainForm.LoadSettings())
						{
							//Delete display configuration file if not valid
							try{ File.Delete(Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg");}catch{}
							
							//Get default configuration
							ObjMainForm.ToMdpSaveOptionDialog.DefaultCnf = new ToMdpConfig();
							// A new "Default" set already holds every key, so the merge below adds
							// nothing on this path.
							ObjMainForm.OptionDialog.DefaultPrm = new UG2MDPParameter("Default");
							ObjMainForm.TranslatorCnf = new Config();
						}
						
						UG2MDPParameter DefaultPrm = new UG2MDPParameter("Default");
						foreach(DictionaryEntry sDefaultPrm in DefaultPrm.Parameters)
						{
							// Fills in any key a loaded settings file lacks with its fresh default
							// value, so the parameter lookups in CreateBatchFile find an entry;
							// keys already loaded keep their saved values.
							if(!ObjMainForm.OptionDialog.DefaultPrm.Parameters.ContainsKey(sDefaultPrm.Key))
								ObjMainForm.OptionDialog.DefaultPrm.Parameters.Add(sDefaultPrm.Key, sDefaultPrm.Value);
						}
					}
					else
					{
						//Get default configuration
						ObjMainForm.ToMdpSaveOptionDialog.DefaultCnf = new ToMdpConfig();
						ObjMainForm.OptionDialog.DefaultPrm = new UG2MDPParameter("Default");
						ObjMainForm.TranslatorCnf = new Config();
					}
					
					//Set translator configuration
					ObjMainForm.SetTranslatorConfiguration();

					// Blocks until the main form closes.
					Application.Run(ObjMainForm);
				}
			}
			catch(Exception ex)
			{
				// Any exception during setup or while the form runs ends here, and the application
				// then exits.
				MessageBox.Show("Exception raised in Main : " + ex);
			}	
		}

		#endregion

		#region Controls events

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			DialogResult ExitResult = MessageBox.Show(this, ResourceManager.GetString("string.exit"), 
													  this.Text,
													  MessageBoxButtons.OKCancel, 
													  MessageBoxIcon.Asterisk, 
													  MessageBoxDefaultButton.Button1);
														 
			if(ExitResult == DialogResult.OK)
			{	
				this.SaveSettings();
				//Terminate application
				Application.Exit();
			}
		}
		
		#endregion
		
		#region Translator Methods

		// Create a custom batch file which is used when performing a batch conversion, either
		// from the command line, or from a batch file.
		public override string CreateBatchFile( FileNodeListViewItem item)
		{
			//create batch file full name		
			string BatFileName;
			FileInfo outputFile = new FileInfo(item.FileNode.OutputFileName);
			// Drops the extension and puts the batch file beside the output. For example,
			// C:\out\part.mdp becomes C:\out\part.bat. With no extension, ".bat" is simply
			// appended.
			BatFileName = outputFile.FullName.Remove(outputFile.FullName.Length-outputFile.Extension.Length, outputFile.Extension.Length) + ".bat";

			// CreateText overwrites any existing file of that name.
			StreamWriter sw = File.CreateText(BatFileName);
				
			sw.WriteLine("conv_type:");
			sw .WriteLine("type_name = \"UG2mdp\";");
			// Each switch below is written as 1 when on and 2 when off.
			sw.WriteLine("std_param:");

			//config data
			if(this.TranslatorCnf.LogFile)
				sw.WriteLine("logfile = 1;");
			else
				sw.WriteLine("logfile = 2;");

			if(this.TranslatorCnf.Message)
				sw.WriteLine("message = 1;");
			else
				sw.WriteLine("message = 2;");

			if(this.TranslatorCnf.SimpleWin)
				sw.WriteLine("simple_win = 1;");
			else
				sw.WriteLine("simple_win = 2;");

			// The version index is shifted by one before writing, so an AcisVersion of 0 is written
			// as "acis_ver = 1;".
			sw.WriteLine("acis_ver = " + ((item.FileNode.CnfData as ToMdpConfig).AcisVersion+1).ToString() + ";");

			if((item.FileNode.CnfData as ToMdpConfig).FileType == EFileType.Binary)
				sw.WriteLine("file_type = 1;");
			else
				sw.WriteLine("file_type = 2;");

			if((item.FileNode.CnfData as ToMdpConfig).SaveType == ESaveType.Ascii)
				sw.WriteLine("save_type = 1;");
			else if((item.FileNode.CnfData as ToMdpConfig).SaveType == ESaveType.Mdz)
				sw.WriteLine("save_type = 3;");
			else
				sw.WriteLine("save_type = 2;");

			//parameter data
			string strTemp = (string)item.FileNode.PrmData.Parameters["InvisibleLayers"];
			// A value other than "True" or "False", null included, writes no line for this switch.
			// The same holds for each string parameter below.
			if(strTemp == "True")
				sw.WriteLine("blanked_layer = 1;");
			else if(strTemp == "False")
				sw.WriteLine("blanked_layer = 2;");
			
			strTemp = (string)item.FileNode.PrmData.Parameters["SplitCyclicSurface"];
			if(strTemp == "True")
				sw.WriteLine("split_cyclic_surf = 1;");
			else if(strTemp == "False")
				sw.WriteLine("split_cyclic_surf = 2;");

			strTemp = (string)item.FileNode.PrmData.Parameters["BlankedEntities"];
			if(strTemp == "True")
				sw.WriteLine("blanked_entity = 1;");
			else if(strTemp == "False")
				sw.WriteLine("blanked_entity = 2;");

			strTemp = (string)item.FileNode.PrmData.Parameters["ToSpaceEBlankEntity"];
			if(strTemp == "True")
					sw.WriteLine("conv_as_blank = 1;");
			else if(strTemp == "False")
					sw.WriteLine("conv_as_blank = 2;");

			strTemp = (string)item.FileNode.PrmData.Parameters["Resurface"];
			if(strTemp == "True")
				sw.WriteLine("resurface = 1;");
			else if(strTemp == "False")
				sw.WriteLine("resurface = 2;");

			strTemp = (string)item.FileNode.PrmData.Parameters["ConvertIndependentCurves"];
			if(strTemp == "True")
				sw.WriteLine("readcurve = 1;");
			else if(strTemp == "False")
					sw.WriteLine("readcurve = 2;");

			strTemp = (string)item.FileNode.PrmData.Parameters["ValidationAfterConversion"];
			if(strTemp == "True")
				sw.WriteLine("validate = 1;");
			else if(strTemp == "False")
				sw.WriteLine("validate = 2;");

			// Unboxing cast, so this throws if the key is absent or its value is not a boxed int.
			int solidEntities = (int)item.FileNode.PrmData.Parameters["SolidEntities"];
			sw.WriteLine("solid_entity = " + solidEntities.ToString() + ";");

			sw.Close();
		
			this.BatchFileGenerated = true;
			
			return BatFileName;
		}

		#endregion

		#region AuxiliarMethods

		//Initialice resource files
		void InitializeControls()
		{
			//set the initial values from the resource
			this.fileListControl.columnHeaderInput.Text = ResourceManager.GetString("string.inputText");
			this.fileListControl.columnHeaderOutput.Text = ResourceManager.GetString("string.outputText");
			this.fileListControl.columnHeaderStatus.Text = ResourceManager.GetString("string.statusText");
			
			this.TranslatorFileName = ResourceManager.GetString("string.translatorFileName");
			
			this.HelpFileName = ResourceManager.GetString("string.help");
			
			this.menuItemExit.Text = ResourceManager.GetString("string.menuExit");
		}
		
		#endregion

		private void UG2MDPMain_Closed(object sender, System.EventArgs e)
		{
			// Saves settings however the window is closed, not only through the Exit menu.
			this.SaveSettings();		
		}
	}

	/// <summary>
	/// Inside this namespace, the unqualified name ResourceManager means this class, not
	/// System.Resources.ResourceManager. GetString returns null for a missing key.
	/// </summary>
	public class ResourceManager
	{
		// Static variables
		static private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourceManager));

		// Static methods
		static public string GetString(string strKey)
		{
			return resources.GetString(strKey);
		}
	
	}
}
