/*
 * Runs the MDP-to-UG translator window. Main builds the form and sets its licence, and only when
 * CheckLicense passes does it attach the option, save-option, about, preset and progress dialogs
 * and then load the settings. Settings come from a .cfg file beside the program; a missing or
 * unloadable file is deleted and replaced by defaults, and any option key a loaded file lacks is
 * taken from MDP2UGParameter. CreateBatchFile turns one row's output format and options into the
 * batch file that the conversion thread passes to the engine. Both File > Exit and closing the
 * window save the settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Gui;
using Gui.FromMdp;
using Gui.Utils;
using Gui.Translator.FromMdp;
using Gui.Translator;

namespace MDP2UG
{
	public class MDP2UGMain : Gui.MainForm
	{
		public MDP2UGMain()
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MDP2UGMain));
			this.SuspendLayout();
			// 
			// AddFileDialog
			// 
			this.AddFileDialog.Filter = resources.GetString("AddFileDialog.Filter");
			// 
			// menuItemExit
			// 
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// MDP2UGMain
			// 
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Name = "MDP2UGMain";
			this.Text = resources.GetString("$this.Text");
			this.TranslatorGuiFileName = "mdp2ug";
			this.TranslatorType = Gui.Translator.TranslatorType.FromMdp;
			this.Closed += new System.EventHandler(this.MDP2UGMain_Closed);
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
				MDP2UGMain ObjMainForm = new MDP2UGMain();
				// The licence object is set before CheckLicense runs; when CheckLicense returns
				// false, Main returns without showing any window.
				ObjMainForm.TranslatorLicense = new MDP2UGLicense();

				//Check license before load default configuration
				if(ObjMainForm.CheckLicense())
				{
					// The dialogs are attached before settings are read, because the default
					// branch below stores into FromMdpSaveOptionDialog and OptionDialog.
					MDP2UGOptionDialog ObjOptionDialog = new MDP2UGOptionDialog();
					ObjOptionDialog.HelpFileName = ObjMainForm.HelpFileName;
					ObjMainForm.FromMdpSaveOptionDialog = new FromMdpSaveOptionDialog();
					ObjMainForm.OptionDialog = ObjOptionDialog;
					ObjMainForm.AboutDialog = new AboutDialog();
					ObjMainForm.AboutDialog.labelTranslator.Text = ObjMainForm.Text;
					ObjMainForm.OptionDialog.PresetDialog = new PresetDialog();
					ObjOptionDialog.PresetOptionsList = new ArrayList();
					ObjMainForm.SimpleDisplay = new ProgressBarForm();

					// TranslatorGuiFileName is "mdp2ug" from InitializeComponent, so this is
					// mdp2ug.cfg in the program's folder.
					string cfgFileName = Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg";
					// The || short-circuits, so LoadSettings runs only when the file exists; a
					// false result from it also leads to the default branch.
					if(!File.Exists(cfgFileName) || !ObjMainForm.LoadSettings())
					{
						//Delete display configuration file if not valid, and get the default configuration
						try{ File.Delete(cfgFileName);}catch{}
						ObjMainForm.FromMdpSaveOptionDialog.DefaultCnf = new FromMdpConfig();
						ObjMainForm.OptionDialog.DefaultPrm = new MDP2UGParameter("Default");
						ObjMainForm.TranslatorCnf = new Config();
					}

					// Fills in any key a loaded settings file lacks with its default value.
					foreach(DictionaryEntry sDefaultPrm in new MDP2UGParameter("Default").Parameters)
					{
						// For example, a loaded DefaultPrm without "Stitch" gains "True", while a
						// saved "Healing" of "False" stays. After the default branch, nothing is
						// added.
						if(!ObjMainForm.OptionDialog.DefaultPrm.Parameters.ContainsKey(sDefaultPrm.Key))
							ObjMainForm.OptionDialog.DefaultPrm.Parameters.Add(sDefaultPrm.Key, sDefaultPrm.Value);
					}

					ObjMainForm.SetTranslatorConfiguration();
					Application.Run(ObjMainForm);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Exception raised in Main : " + ex);
			}
		}

		#endregion

		#region Controls events

		private void menuItemExit_Click(object sender, System.EventArgs e)
		{
			// Only OK saves and exits; Cancel leaves the window open.
			if(MessageBox.Show(this, ResourceManager.GetString("string.exit"), this.Text, MessageBoxButtons.OKCancel,
				MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
			{
				this.SaveSettings();
				Application.Exit();
			}
		}

		private void MDP2UGMain_Closed(object sender, System.EventArgs e)
		{
			// Closing by the close box also saves, so the settings are kept however the window
			// ends.
			this.SaveSettings();
		}

		#endregion

		#region Translator Methods

		/// <summary>
		/// Writes the batch file beside the output, laid out as UG2MDP's: the standard switches,
		/// then the output format and every option, each switch 1 when on and 2 when off.
		/// </summary>
		public override string CreateBatchFile(FileNodeListViewItem item)
		{
			// An output of C:\out\part.prt gives C:\out\part.bat; File.CreateText overwrites any
			// earlier batch file of that name.
			string BatFileName = Path.ChangeExtension(item.FileNode.OutputFileName, ".bat");
			StreamWriter sw = File.CreateText(BatFileName);

			sw.WriteLine("conv_type:");
			sw.WriteLine("type_name = \"mdp2UG\";");
			sw.WriteLine("std_param:");
			sw.WriteLine("logfile = " + (this.TranslatorCnf.LogFile ? 1 : 2) + ";");
			sw.WriteLine("message = " + (this.TranslatorCnf.Message ? 1 : 2) + ";");
			sw.WriteLine("simple_win = " + (this.TranslatorCnf.SimpleWin ? 1 : 2) + ";");

			// The format is written one-based, as UG2MDP writes acis_ver.
			sw.WriteLine("out_type = " + ((item.FileNode.CnfData as FromMdpConfig).Extension + 1) + ";");

			Hashtable prm = item.FileNode.PrmData.Parameters;
			WriteSwitch(sw, "partial_color", prm["PartialColorConversion"]);
			WriteSwitch(sw, "solid_extraction", prm["SolidExtraction"]);
			WriteSwitch(sw, "healing", prm["Healing"]);
			WriteSwitch(sw, "regenerate_trimcurve", prm["Regenerate2DTrimcurve"]);
			WriteSwitch(sw, "stitch", prm["Stitch"]);
			// These ints are written as they stand. A missing key yields null from the Hashtable
			// and writes an empty value, as in "model = ;".
			sw.WriteLine("blanked_entity = " + prm["BlankedEntity"] + ";");
			sw.WriteLine("model = " + prm["Model"] + ";");

			sw.Close();

			this.BatchFileGenerated = true;

			return BatFileName;
		}

		/// <summary>
		/// A value other than "True" or "False" writes no line, as in UG2MDP.
		/// </summary>
		private static void WriteSwitch(StreamWriter sw, string key, object value)
		{
			// A non-string value such as an int makes the cast throw InvalidCastException; null
			// casts to null and writes nothing.
			if((string)value == "True")
				sw.WriteLine(key + " = 1;");
			else if((string)value == "False")
				sw.WriteLine(key + " = 2;");
		}

		#endregion

		#region AuxiliarMethods

		void InitializeControls()
		{
			// These texts come from this namespace's ResourceManager, so a key missing from the
			// resources leaves the text null.
			this.fileListControl.columnHeaderInput.Text = ResourceManager.GetString("string.inputText");
			this.fileListControl.columnHeaderOutput.Text = ResourceManager.GetString("string.outputText");
			this.fileListControl.columnHeaderStatus.Text = ResourceManager.GetString("string.statusText");
			this.TranslatorFileName = ResourceManager.GetString("string.translatorFileName");
			this.HelpFileName = ResourceManager.GetString("string.help");
			this.menuItemExit.Text = ResourceManager.GetString("string.menuExit");
		}

		#endregion
	}
}
