/*
 * Drives MDP2UG through its forms on the forms' thread: the unlicensed start, adding and dropping
 * files, output and conversion settings, conversion through the batch file and engine, saving and
 * reloading settings, and the About dialog. xUnit makes a new instance for each test, and both the
 * constructor and Dispose delete mdp2ug.cfg, so every test starts on defaults. Dispose also
 * disposes every open form, so the next test begins with none.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Gui.FromMdp;
using Gui.Translator.FromMdp;
using Gui.Utils;
using MDP2UG;
using Xunit;
using static Tests.Programs;

namespace Tests
{
	/// <summary>
	/// The jobs of MDP2UG: its start, and the main form's FromMdp ways.
	/// </summary>
	public class MDP2UGTests : IDisposable
	{
		public MDP2UGTests()
		{
			File.Delete(CfgFile("mdp2ug"));
		}

		public void Dispose()
		{
			// The open forms are copied into an ArrayList first, because disposing a form takes it
			// out of Application.OpenForms while the loop is still walking it.
			Ui.Run(delegate { foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose(); });
			File.Delete(CfgFile("mdp2ug"));
		}

		[Fact]
		public void StartShowsTheNoLicenceMessageAndEnds()
		{
			// Main is private and static, so it is reached by reflection. The test expects the
			// no-licence message and, once that is answered, no open form left.
			MethodInfo main = typeof(MDP2UGMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			Ui.WithModals(delegate { main.Invoke(null, null); }, Message(Gui.ResourceManager.GetString("string.noLicense")));
			Assert.Equal(0, Ui.Run(delegate { return Application.OpenForms.Count; }));
		}

		[Fact]
		public void AddAndDropGiveTheOutputTheDefaultFormat()
		{
			// c.prt is not an MDP input, so dropping it should bring a message naming it and add
			// no row. b.MDZ, in capitals, is still accepted, which leaves two rows.
			string[] files = Files(TempDir(), "a.mdp", "b.MDZ", "c.prt");
			MDP2UGMain form = StartMDP2UG();
			Add(form, files[0]);
			Ui.WithModals(delegate { Drop(form, files[1], files[2]); }, Message(files[2]));
			FileNodeListViewItem[] rows = Rows(form);
			Assert.Equal(2, rows.Length);
			// A fresh FromMdpConfig has Extension 0, so the output takes the first extension,
			// .prt, beside the input. For example, a.mdp gives a.prt, and the log gives b.log for
			// b.MDZ.
			Assert.Equal(Path.ChangeExtension(files[0], ".prt"), rows[0].FileNode.OutputFileName);
			Assert.Equal(Path.ChangeExtension(files[1], ".prt"), rows[1].FileNode.OutputFileName);
			Assert.Equal(Path.ChangeExtension(files[1], ".log"), rows[1].FileNode.LogFileName);
			Assert.Equal("b.prt", rows[1].SubItems[1].Text);
		}

		[Fact]
		public void OutputSettingsSetTheFormatTheFileOrTheFolderAndTheDefault()
		{
			string dir = TempDir();
			string folder = TempDir();
			MDP2UGMain form = StartMDP2UG();
			Add(form, Files(dir, "a.mdp", "b.mdp"));
			Select(form, 0);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				// Index 1 is .x_t, and the output box follows at once, so a.mdp becomes a.x_t in
				// the same folder. Set Default copies the choice into DefaultCnf, which is checked
				// after OK.
				Get<ComboBox>(dialog, "comboBoxExtension").SelectedIndex = 1;
				Assert.Equal(Path.Combine(dir, "a.x_t"), Get<TextBox>(dialog, "textBoxOutputFile").Text);
				Get<Button>(dialog, "buttonSetDefault").PerformClick();
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			Assert.Equal(1, form.FromMdpSaveOptionDialog.DefaultCnf.Extension);
			Assert.Equal("a.x_t", Rows(form)[0].SubItems[1].Text);

			// Row 0 now has Extension 1 and row 1 still has 0, so the merged dialog should show no
			// format (-1) and keep OK disabled. Begin and NextModal let the test act while the
			// dialog stays open.
			Select(form, 0, 1);
			FromMdpSaveOptionDialog options = form.FromMdpSaveOptionDialog;
			IAsyncResult shown = Ui.Begin(delegate { Ui.Click(form, "menuItemOutput"); });
			Ui.NextModal(null);
			Ui.Run(delegate
			{
				Assert.Equal(-1, Get<ComboBox>(options, "comboBoxExtension").SelectedIndex);
				Assert.False(Get<Button>(options, "buttonOK").Enabled);
				Get<ComboBox>(options, "comboBoxExtension").SelectedIndex = 2;
				options.saveFileFolderDialog.SelectedPath = folder;
				// The folder button opens a further modal browser, so the click is queued with
				// Later and this delegate can return first. The browser's path is set beforehand,
				// so answering it with OK picks that folder.
				Later(options, Get<Button>(options, "buttonOutputFile").PerformClick);
			});
			Form browser = Ui.NextModal(options);
			Ui.Run(delegate { Ok(browser); });
			Ui.Closed(browser);
			Ui.Run(delegate { Get<Button>(options, "buttonOK").PerformClick(); });
			Ui.End(shown);
			foreach (FileNodeListViewItem row in Rows(form))
			{
				// Both rows move into the chosen folder with their own base names and index 2's
				// .x_b, so a.mdp gives folder/a.x_b. The log follows the output and Extension
				// becomes 2 in each row.
				Assert.Equal(Path.Combine(folder, Path.GetFileNameWithoutExtension(row.FileNode.InputFileName) + ".x_b"), row.FileNode.OutputFileName);
				Assert.Equal(Path.ChangeExtension(row.FileNode.OutputFileName, ".log"), row.FileNode.LogFileName);
				Assert.Equal(2, ((FromMdpConfig)row.FileNode.CnfData).Extension);
			}
		}

		[Fact]
		public void ConversionOptionsMergeAndReachTheEngineThroughTheBatchFile()
		{
			string dir = TempDir();
			MDP2UGMain form = StartMDP2UG();
			Add(form, Files(dir, "a.mdp", "b.mdp"));
			FileNodeListViewItem[] rows = Rows(form);
			// Row 1 alone gets BlankedEntity 1, so the two rows disagree on that option only.
			rows[1].FileNode.PrmData.Parameters["BlankedEntity"] = 1;
			Select(form, 0, 1);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemConversion"); }, delegate(Form dialog)
			{
				// Because the rows disagree, neither blanked-entity button is checked, while
				// agreeing options such as Model and Stitch show their common value.
				Assert.False(Get<RadioButton>(dialog, "radioButtonConvertVisible").Checked || Get<RadioButton>(dialog, "radioButtonConvertSkip").Checked);
				Assert.True(Get<RadioButton>(dialog, "radioButtonModelBoth").Checked);
				Assert.Equal(CheckState.Checked, Get<CheckBox>(dialog, "checkBoxStitch").CheckState);
				Get<CheckBox>(dialog, "checkBoxStitch").Checked = false;
				Get<RadioButton>(dialog, "radioButtonModel3D").Checked = true;
				Ok(dialog);
			});
			// Only options decided in the dialog are written back. BlankedEntity stays undecided,
			// so row 0 keeps its 2 and row 1 its 1.
			Assert.Equal(2, rows[0].FileNode.PrmData.Parameters["BlankedEntity"]);
			Assert.Equal(1, rows[1].FileNode.PrmData.Parameters["BlankedEntity"]);
			// The engine copies every batch setting into the output file, so reading b.prt shows
			// which values reached it.
			Convert(form);
			Assert.Equal(EConversionStatus.Converted, rows[1].FileNode.ConversionStatus);
			string batch = File.ReadAllText(Path.Combine(dir, "b.bat"));
			Assert.Contains("type_name = \"mdp2UG\";", batch);
			Assert.Contains("logfile = 1;", batch);
			// Extension 0 is written one-based, as out_type 1.
			Assert.Contains("out_type = 1;", batch);
			string output = File.ReadAllText(Path.Combine(dir, "b.prt"));
			// Healing keeps its default "True" (1), Stitch was unchecked (2), row 1's
			// BlankedEntity 1 survives, and 3D gives model 3.
			Assert.Contains("healing = 1", output);
			Assert.Contains("stitch = 2", output);
			Assert.Contains("blanked_entity = 1", output);
			Assert.Contains("model = 3", output);
		}

		[Fact]
		public void ExitSavesTheSettingsThatTheNextStartLoads()
		{
			MDP2UGMain form = StartMDP2UG();
			// The changed default extension shows that saved settings are read back. The removed
			// Model key shows that the start refills missing keys from MDP2UGParameter.
			Ui.Run(delegate { form.FromMdpSaveOptionDialog.DefaultCnf.Extension = 1; });
			form.OptionDialog.DefaultPrm.Parameters.Remove("Model");
			Ui.WithModals(delegate { Ui.Click(form, "menuItemExit"); }, Message(MDP2UG.ResourceManager.GetString("string.exit")));

			form = StartMDP2UG();
			Assert.Equal(1, form.FromMdpSaveOptionDialog.DefaultCnf.Extension);
			// Model was removed before the save, so its 1 here comes from the defaults merged in
			// at start.
			Assert.Equal(1, form.OptionDialog.DefaultPrm.Parameters["Model"]);
			string[] files = Files(TempDir(), "a.mdp");
			Add(form, files);
			// The loaded default Extension 1 gives new rows .x_t outputs.
			Assert.Equal(Path.ChangeExtension(files[0], ".x_t"), Rows(form)[0].FileNode.OutputFileName);
			Ui.Run(delegate { form.Dispose(); });

			// A settings file that cannot be loaded is deleted at start, and the defaults return
			// with Extension 0.
			File.WriteAllText(CfgFile("mdp2ug"), "not settings");
			form = StartMDP2UG();
			Assert.False(File.Exists(CfgFile("mdp2ug")));
			Assert.Equal(0, form.FromMdpSaveOptionDialog.DefaultCnf.Extension);
		}

		[Fact]
		public void AboutNamesTheTranslatorAndTheHelpFileIsBesideTheProgram()
		{
			MDP2UGMain form = StartMDP2UG();
			// HelpFileName comes from this program's resources, and the file must exist next to
			// the program.
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, form.HelpFileName)));
			Ui.WithModals(delegate { Ui.Click(form, "menuItemAbout"); }, delegate(Form about)
			{
				// Main copies the form's title into the About label, so it reads the program's
				// name.
				Assert.Equal("MDP2UG", ((AboutDialog)about).labelTranslator.Text);
				Ok(about);
			});
		}
	}
}
