/*
 * Drives UG2MDP and, through it, the shared main form. It covers licence refusal, settings that
 * persist, adding, dropping and removing rows, output and conversion options, presets, engine
 * runs, stopping, the log and help viewers, menu toggles, exit, About, culture selection and
 * resource lookup. Work happens on the forms' thread through Ui and the Programs helpers.
 * Ui.WithModals answers a single modal window; Begin, NextModal and End are used when the test
 * must act between nested windows. The constructor and Dispose delete ug2mdp.cfg so each test
 * starts on defaults, and Dispose disposes all open forms.
 */
using System;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Gui.Translator;
using Gui.Translator.ToMdp;
using Gui.Utils;
using UG2MDP;
using Xunit;
using static Tests.Programs;

namespace Tests
{
	/// <summary>
	/// The jobs of UG2MDP, and through it those of the Gui main form.
	/// </summary>
	public class UG2MDPTests : IDisposable
	{
		public UG2MDPTests()
		{
			File.Delete(CfgFile("ug2mdp"));
		}

		public void Dispose()
		{
			// The forms are copied into an ArrayList first, because disposing one removes it from
			// Application.OpenForms during the loop.
			Ui.Run(delegate { foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose(); });
			File.Delete(CfgFile("ug2mdp"));
		}

		[Fact]
		public void StartShowsTheNoLicenceMessageAndEnds()
		{
			// Main is private and static, so reflection reaches it. The test expects the
			// no-licence message and no form left afterwards.
			MethodInfo main = typeof(UG2MDPMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			Ui.WithModals(delegate { main.Invoke(null, null); }, Message(Gui.ResourceManager.GetString("string.noLicense")));
			Assert.Equal(0, Ui.Run(delegate { return Application.OpenForms.Count; }));
		}

		[Fact]
		public void SettingsComeBackAtTheNextStartAndAnUnreadableFileGivesDefaults()
		{
			// The check marks follow Config's field defaults: LogFile true and Message false.
			UG2MDPMain form = StartUG2MDP();
			Assert.True(Get<MenuItem>(form, "menuItemGenerateLog").Checked);
			Assert.False(Get<MenuItem>(form, "menuItemMessageDisplay").Checked);
			// The message toggle, the default save type Sat and the removed Resurface key should
			// all be saved when the window closes.
			Ui.Click(form, "menuItemMessageDisplay");
			Ui.Run(delegate { form.ToMdpSaveOptionDialog.DefaultCnf.SaveType = ESaveType.Sat; });
			form.OptionDialog.DefaultPrm.Parameters.Remove("Resurface");
			Close(form);

			form = StartUG2MDP();
			Assert.True(form.TranslatorCnf.Message);
			Assert.True(Get<MenuItem>(form, "menuItemMessageDisplay").Checked);
			Assert.Equal(ESaveType.Sat, form.ToMdpSaveOptionDialog.DefaultCnf.SaveType);
			// Resurface was missing from the saved file, so it returns with its default "False"
			// from the merge done at start.
			Assert.Equal("False", form.OptionDialog.DefaultPrm.Parameters["Resurface"]);
			Ui.Run(delegate { form.Dispose(); });

			// An unreadable settings file is deleted, and every value goes back to its default:
			// Message false and SaveType Mdp.
			File.WriteAllText(CfgFile("ug2mdp"), "not settings");
			form = StartUG2MDP();
			Assert.False(File.Exists(CfgFile("ug2mdp")));
			Assert.False(form.TranslatorCnf.Message);
			Assert.Equal(ESaveType.Mdp, form.ToMdpSaveOptionDialog.DefaultCnf.SaveType);
		}

		[Fact]
		public void AddMakesARowForEachFile()
		{
			string[] inputs = Files(TempDir(), "a.prt", "b.prt");
			UG2MDPMain form = StartUG2MDP();
			Add(form, inputs);
			FileNodeListViewItem[] rows = Rows(form);
			Assert.Equal(2, rows.Length);
			// The default SaveType is Mdp, so b.prt gives b.mdp and b.log in the input's folder,
			// and the row starts as NotYetConverted.
			Assert.Equal(Path.ChangeExtension(inputs[1], ".mdp"), rows[1].FileNode.OutputFileName);
			Assert.Equal(Path.ChangeExtension(inputs[1], ".log"), rows[1].FileNode.LogFileName);
			Assert.Equal("b.mdp", rows[1].SubItems[1].Text);
			Assert.Equal(EConversionStatus.NotYetConverted, rows[1].FileNode.ConversionStatus);
		}

		[Fact]
		public void DropAddsTheFilesOfTheFilterAndNamesTheOthersInOneMessage()
		{
			// a.PRT passes the filter despite its capitals. b.txt and c.stp are rejected and named
			// together in one message, each on its own line after the IncorrectFileType text.
			string[] files = Files(TempDir(), "a.PRT", "b.txt", "c.stp");
			UG2MDPMain form = StartUG2MDP();
			Ui.WithModals(delegate { Drop(form, files); }, delegate(Form box)
			{
				Assert.Contains(Gui.ResourceManager.GetString("string.IncorrectFileType") + "\r\n" + files[1] + "\r\n" + files[2], MessageText(box));
				Ok(box);
			});
			FileNodeListViewItem[] rows = Rows(form);
			Assert.Single(rows);
			Assert.Equal(Path.ChangeExtension(files[0], ".mdp"), rows[0].FileNode.OutputFileName);
		}

		[Fact]
		public void RemoveTakesTheSelectedRowsAndDeleteClearsListAndLog()
		{
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(TempDir(), "a.prt", "b.prt", "c.prt"));
			Select(form, 0, 1);
			// Rows 0 and 1 are selected, so Remove leaves only c.prt.
			Ui.Run(delegate { Toolbar(form, "toolBarButtonRemove"); });
			Assert.Equal(new[] { "c.prt" }, Array.ConvertAll(Rows(form), r => r.Text));

			// Delete empties both the list and the log box. Go on an empty list then starts no
			// conversion thread, so cnvThread stays null.
			Ui.Run(delegate { form.fileListControl.richTextBox.Text = "engine output"; Toolbar(form, "toolBarButtonDelete"); });
			Assert.Empty(Rows(form));
			Assert.Equal("", LogBox(form));
			Ui.Run(delegate { Toolbar(form, "toolBarButtonGo"); });
			Assert.Null(form.cnvThread);
		}

		[Fact]
		public void OutputSettingsWriteTheSelectedRowsBack()
		{
			string dir = TempDir();
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(dir, "a.prt", "b.prt"));
			Select(form);
			// With no row selected, Output shows the fileNotSelected message instead of the
			// dialog.
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, Message(Gui.ResourceManager.GetString("string.fileNotSelected")));

			Select(form, 1);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				// Choosing Sat updates the output box to b.sat at once. Set Default stores Sat, so
				// after switching to Mdp, Default brings Sat back before OK.
				Get<RadioButton>(dialog, "radioButtonSat").Checked = true;
				Assert.Equal(Path.Combine(dir, "b.sat"), Get<TextBox>(dialog, "textBoxOutputFile").Text);
				Get<Button>(dialog, "buttonSetDefault").PerformClick();
				Get<RadioButton>(dialog, "radioButtonMdp").Checked = true;
				Get<Button>(dialog, "buttonDefault").PerformClick();
				Assert.True(Get<RadioButton>(dialog, "radioButtonSat").Checked);
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			Assert.Equal(ESaveType.Sat, ((ToMdpConfig)Rows(form)[1].FileNode.CnfData).SaveType);
			Assert.Equal(ESaveType.Sat, form.ToMdpSaveOptionDialog.DefaultCnf.SaveType);
			// Set Default also stores the row's folder as the default OutputPath.
			Assert.Equal(dir, form.ToMdpSaveOptionDialog.DefaultCnf.OutputPath);

			Select(form, 0, 1);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				// Row 0 is Mdp and row 1 is Sat, so no format button is checked and OK stays
				// disabled until one is chosen.
				Assert.False(Get<Button>(dialog, "buttonOK").Enabled);
				Assert.False(Get<RadioButton>(dialog, "radioButtonMdp").Checked || Get<RadioButton>(dialog, "radioButtonSat").Checked);
				Get<RadioButton>(dialog, "radioButtonMdz").Checked = true;
				Assert.True(Get<Button>(dialog, "buttonOK").Enabled);
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			foreach (FileNodeListViewItem row in Rows(form))
			{
				// Mdz is applied to both rows: each output becomes input name plus .mdz in the
				// same folder, and the list shows the new name.
				Assert.Equal(Path.ChangeExtension(row.FileNode.InputFileName, ".mdz"), row.FileNode.OutputFileName);
				Assert.Equal(Path.ChangeExtension(row.FileNode.InputFileName, ".log"), row.FileNode.LogFileName);
				Assert.Equal(ESaveType.Mdz, ((ToMdpConfig)row.FileNode.CnfData).SaveType);
				Assert.Equal(Path.GetFileName(row.FileNode.OutputFileName), row.SubItems[1].Text);
			}

			// Mixed kernel versions: each row keeps its own where none is used; the kernel format
			// waits for one. A folder from a cancelled use is not applied.
			((ToMdpConfig)Rows(form)[1].FileNode.CnfData).AcisVersion = 3;
			// The default folder points elsewhere, but the dialog that applies it with Default is
			// cancelled. The next OK therefore leaves b.mdz in dir.
			form.ToMdpSaveOptionDialog.DefaultCnf.OutputPath = TempDir();
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				Get<Button>(dialog, "buttonDefault").PerformClick();
				Cancel(dialog);
			});
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			// Nothing was chosen and Mdz uses no version, so rows 0 and 3 keep their own
			// AcisVersion values.
			Assert.Equal(new[] { 0, 3 }, Array.ConvertAll(Rows(form), r => ((ToMdpConfig)r.FileNode.CnfData).AcisVersion));
			Assert.Equal(Path.Combine(dir, "b.mdz"), Rows(form)[1].FileNode.OutputFileName);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemOutput"); }, delegate(Form dialog)
			{
				// Sat needs a version, and the rows hold 0 and 3, so OK stays disabled until index
				// 2 is picked. Then both rows get 2.
				Get<RadioButton>(dialog, "radioButtonSat").Checked = true;
				Assert.False(Get<Button>(dialog, "buttonOK").Enabled);
				Get<ComboBox>(dialog, "comboBoxAcisVersion").SelectedIndex = 2;
				Assert.True(Get<Button>(dialog, "buttonOK").Enabled);
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			Assert.Equal(new[] { 2, 2 }, Array.ConvertAll(Rows(form), r => ((ToMdpConfig)r.FileNode.CnfData).AcisVersion));

			// An existing file picked to overwrite is deleted only by OK.
			string existing = Path.Combine(dir, "old.sat");
			File.WriteAllText(existing, "old");
			Select(form, 0);
			// The first pass cancels and the second confirms. The picked file should survive only
			// the cancelled pass: File.Exists equals !ok.
			foreach (bool ok in new[] { false, true })
			{
				IAsyncResult shown = Ui.Begin(delegate { Ui.Click(form, "menuItemOutput"); });
				Form options = Ui.NextModal(null);
				// The output-file button opens a save dialog, so its click is queued with Later
				// and the test can wait for that window.
				Ui.Run(delegate { Later(options, Get<Button>(options, "buttonOutputFile").PerformClick); });
				Form save = Ui.NextModal(options);
				// The save dialog is answered with the existing file, and the overwrite question
				// that follows it is answered OK.
				Ui.Run(delegate { OpenFiles(existing)(save); });
				Ui.Closed(save);
				Form box = Ui.NextModal(save);
				Ui.Run(delegate { Message(Gui.ResourceManager.GetString("string.overwriteFile"))(box); });
				Ui.Closed(box);
				Ui.Run(delegate { if (ok) Get<Button>(options, "buttonOK").PerformClick(); else Cancel(options); });
				Ui.End(shown);
				Assert.Equal(!ok, File.Exists(existing));
			}
			// After the confirmed pass, row 0's output is the picked file.
			Assert.Equal(existing, Rows(form)[0].FileNode.OutputFileName);
			// The closed dialog owns the windows it opened; left to the finalizers, they end Mono in an error.
			Ui.Run(form.ToMdpSaveOptionDialog.Dispose);
		}

		[Fact]
		public void DoubleClickRenamesTheOutputKeepingItsExtension()
		{
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(TempDir(), "a.prt"));
			Select(form, 0);
			Ui.WithModals(delegate { Raise(form.fileListControl.listView, "OnDoubleClick", EventArgs.Empty); }, delegate(Form box)
			{
				// The edit box offers the output name without its extension, "a".
				EditBoxForm edit = (EditBoxForm)box;
				Assert.Equal("a", edit.EditedText);
				edit.EditedText = "renamed";
				// Enter in the text box accepts the edit. renamed gets .mdp back, and the log is
				// renamed to match.
				Raise(Get<TextBox>(edit, "textBox"), "OnKeyDown", new KeyEventArgs(Keys.Enter));
			});
			FileNode node = Rows(form)[0].FileNode;
			Assert.Equal("renamed.mdp", Rows(form)[0].SubItems[1].Text);
			Assert.Equal("renamed.mdp", Path.GetFileName(new FileInfo(node.OutputFileName).FullName));
			Assert.Equal("renamed.log", Path.GetFileName(node.LogFileName));
		}

		[Fact]
		public void ConversionOptionsShowTheRowsMergedAndWriteBackOnlyWhatIsDecided()
		{
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(TempDir(), "a.prt", "b.prt"));
			FileNodeListViewItem[] rows = Rows(form);
			// Resurface differs (True against False), InvisibleLayers is True in both rows,
			// SplitCyclicSurface keeps "False" in both, and SolidEntities differs (Bodies against
			// Faces).
			rows[0].FileNode.PrmData.Parameters["Resurface"] = "True";
			rows[0].FileNode.PrmData.Parameters["InvisibleLayers"] = "True";
			rows[1].FileNode.PrmData.Parameters["InvisibleLayers"] = "True";
			rows[1].FileNode.PrmData.Parameters["SolidEntities"] = (int)SolidEntitiesType.Faces;
			Select(form, 0, 1);
			Ui.WithModals(delegate { Ui.Click(form, "menuItemConversion"); }, delegate(Form dialog)
			{
				// Differing check options show Indeterminate, agreeing ones their common state,
				// and differing radio options no choice.
				Assert.Equal(CheckState.Indeterminate, Get<CheckBox>(dialog, "checkBoxResurface").CheckState);
				Assert.Equal(CheckState.Checked, Get<CheckBox>(dialog, "checkBoxInvisibleLayers").CheckState);
				Assert.Equal(CheckState.Unchecked, Get<CheckBox>(dialog, "checkBoxSplitCyclicSurface").CheckState);
				Assert.False(Get<RadioButton>(dialog, "radioButtonBodyEntities").Checked || Get<RadioButton>(dialog, "radioButtonFaceEntities").Checked);
				Get<CheckBox>(dialog, "checkBoxSplitCyclicSurface").Checked = true;
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			// Only SplitCyclicSurface was decided, so only it is written to both rows. The
			// indeterminate and undecided options keep each row's value.
			Assert.Equal("True", rows[0].FileNode.PrmData.Parameters["SplitCyclicSurface"]);
			Assert.Equal("True", rows[1].FileNode.PrmData.Parameters["SplitCyclicSurface"]);
			Assert.Equal("True", rows[0].FileNode.PrmData.Parameters["Resurface"]);
			Assert.Equal("False", rows[1].FileNode.PrmData.Parameters["Resurface"]);
			Assert.Equal((int)SolidEntitiesType.Bodies, rows[0].FileNode.PrmData.Parameters["SolidEntities"]);
			Assert.Equal((int)SolidEntitiesType.Faces, rows[1].FileNode.PrmData.Parameters["SolidEntities"]);
		}

		[Fact]
		public void PresetsAreSavedOverwrittenAppliedAndDeletedAndDefaultsKept()
		{
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(TempDir(), "a.prt"));
			Select(form, 0);
			OptionDialog options = form.OptionDialog;
			CheckBox resurface = Get<CheckBox>(options, "checkBoxResurface");
			IAsyncResult shown = Ui.Begin(delegate { Ui.Click(form, "menuItemConversion"); });
			Ui.NextModal(null);
			// The preset p1 is saved twice, first with Resurface on and then off. The second save
			// of the same name asks whether to overwrite it.
			foreach (string value in new[] { "True", "False" })
			{
				// Save opens the preset-name dialog, so the click is queued with Later to leave
				// this delegate first.
				Ui.Run(delegate { resurface.Checked = value == "True"; Later(options, options.buttonSave.PerformClick); });
				Form preset = Ui.NextModal(options);
				Ui.Run(delegate { ((PresetDialog)preset).PresetName = "p1"; Ok(preset); });
				Ui.Closed(preset);
				if (value == "False")
				{
					Form box = Ui.NextModal(preset);
					Ui.Run(delegate { Message(Gui.ResourceManager.GetString("string.overwritePreset"))(box); });
					Ui.Closed(box);
				}
			}
			// Overwriting replaces the entry rather than adding one, so a single preset holds
			// "False".
			Assert.Single(options.PresetOptionsList);
			Assert.Equal("False", ((Parameter)options.PresetOptionsList[0]).Parameters["Resurface"]);

			// Resurface is set on, then preset p1 is applied from the menu, which should turn it
			// off again.
			Ui.Run(delegate { resurface.Checked = true; Later(options, options.buttonPreset.PerformClick); });
			Ui.Run(delegate
			{
				Assert.Equal("p1", options.contextMenuPreset.MenuItems[0].Text);
				options.contextMenuPreset.MenuItems[0].PerformClick();
				// Hide is non-public, so reflection closes the context menu, which would otherwise
				// stay open.
				typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options.contextMenuPreset, null);
			});
			Assert.False(Ui.Run(delegate { return resurface.Checked; }));

			Ui.Run(delegate
			{
				// Set Default stores Resurface on, so Default turns it back on after it is
				// cleared.
				resurface.Checked = true;
				options.buttonSetDefault.PerformClick();
				resurface.Checked = false;
				options.buttonDefault.PerformClick();
				Assert.True(resurface.Checked);
				Later(options, options.buttonSave.PerformClick);
			});
			Form delete = Ui.NextModal(options);
			// Save opens the preset dialog again; Abort with p1 selected deletes that preset.
			Ui.Run(delegate { Get<ComboBox>(delete, "comboBoxPresets").SelectedIndex = 0; delete.DialogResult = DialogResult.Abort; });
			Ui.Closed(delete);
			Ui.Run(delegate { Cancel(options); });
			Ui.End(shown);
			Assert.Empty(options.PresetOptionsList);
			// The dialog was cancelled, yet Set Default already stored "True" in DefaultPrm, and
			// that value remains.
			Assert.Equal("True", options.DefaultPrm.Parameters["Resurface"]);
		}

		[Fact]
		public void ConvertRunsTheEngineForEachRowWithTheProgressWindow()
		{
			string dir = TempDir();
			string[] inputs = Files(dir, "good.prt", "missing.prt");
			UG2MDPMain form = StartUG2MDP();
			// The simple display is turned on so the progress window's counter can be checked
			// after the run.
			Ui.Click(form, "menuItemSimpleDisplay");
			Add(form, inputs);
			// Deleting the second input after it is added makes the engine fail to read it. The
			// engine then reports an error and exits with 1, so that row ends Failed.
			File.Delete(inputs[1]);
			Convert(form);
			FileNodeListViewItem[] rows = Rows(form);
			Assert.Equal(EConversionStatus.Converted, rows[0].FileNode.ConversionStatus);
			Assert.Equal(EConversionStatus.Failed, rows[1].FileNode.ConversionStatus);
			Assert.Equal("Failed", rows[1].SubItems[2].Text);
			// The engine strips the quotes from type_name before copying it to the output. Mdp is
			// written as save_type 2.
			Assert.Contains("type_name = UG2mdp", File.ReadAllText(Path.Combine(dir, "good.mdp")));
			Assert.Contains("save_type = 2;", File.ReadAllText(Path.Combine(dir, "good.bat")));
			// logfile defaults to 1, so the engine writes a log for the failed row too.
			Assert.True(File.Exists(Path.Combine(dir, "good.log")));
			Assert.True(File.Exists(Path.Combine(dir, "missing.log")));
			// The log box shows the engine's console lines: "Written ..." for the good row and
			// "Error: " for the missing one.
			Assert.Contains("Written " + Path.Combine(dir, "good.mdp"), LogBox(form));
			Assert.Contains("Error: ", LogBox(form));
			// The counter reads "2 / 2" after both rows are handled, and the progress window is
			// hidden once the run ends.
			Assert.Equal("2 / 2", Ui.Run(delegate { return form.SimpleDisplay.labelCounter.Text; }));
			Assert.False(Ui.Run(delegate { return form.SimpleDisplay.Visible; }));
		}

		[Fact]
		public void ConvertSelectsAndReportsARowWhoseOutputIsItsInput()
		{
			string[] inputs = Files(TempDir(), "a.prt", "b.prt");
			UG2MDPMain form = StartUG2MDP();
			Add(form, inputs);
			// Row 1's output is set to its own input path, which conversion must refuse.
			Rows(form)[1].FileNode.OutputFileName = inputs[1];
			Select(form, 0);
			// Go reports InOutSameName and leaves only the offending row selected, index 1. No row
			// is converted.
			Convert(form, Message(Gui.ResourceManager.GetString("string.InOutSameName")));
			Assert.Equal(new[] { 1 }, Ui.Run(delegate { int[] s = new int[form.fileListControl.listView.SelectedIndices.Count]; form.fileListControl.listView.SelectedIndices.CopyTo(s, 0); return s; }));
			Assert.All(Rows(form), r => Assert.Equal(EConversionStatus.NotYetConverted, r.FileNode.ConversionStatus));
		}

		[Fact]
		public void ConvertAsksBeforeOverwritingAndSkipsConvertedRows()
		{
			string dir = TempDir();
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(dir, "a.prt"));
			string output = Path.Combine(dir, "a.mdp");
			File.WriteAllText(output, "old");
			// The existing a.mdp is listed for confirmation. Cancel keeps its old content and
			// leaves the row NotYetConverted.
			Convert(form, delegate(Form existing)
			{
				Assert.Equal(output, ((ExistingFilesForm)existing).listBox.Items[0]);
				Cancel(existing);
			});
			Assert.Equal("old", File.ReadAllText(output));
			Assert.Equal(EConversionStatus.NotYetConverted, Rows(form)[0].FileNode.ConversionStatus);

			// Confirming overwrites the file with the engine's output.
			Convert(form, Ok);
			Assert.Equal(EConversionStatus.Converted, Rows(form)[0].FileNode.ConversionStatus);
			Assert.Contains("type_name", File.ReadAllText(output));

			// The row is already Converted, so another run skips it and no output is written
			// again.
			File.Delete(output);
			Convert(form);
			Assert.False(File.Exists(output));
		}

		[Fact]
		public void StopEndsTheRunAndLeavesTheRestUnconverted()
		{
			UG2MDPMain form = StartUG2MDP();
			// Thirty files make the run last long enough to press Stop before it ends.
			string[] names = new string[30];
			for (int i = 0; i < names.Length; i++) names[i] = "p" + i + ".prt";
			// Drop and Go share one call on the forms' thread, so the run starts right after the
			// rows exist. Go is disabled while the run lasts.
			Ui.Run(delegate { Drop(form, Files(TempDir(), names)); Toolbar(form, "toolBarButtonGo"); });
			Assert.False(Get<ToolBarButton>(form, "toolBarButtonGo").Enabled);
			Ui.WaitFor(delegate { return Rows(form)[0].FileNode.ConversionStatus == EConversionStatus.Converted ? form : null; });
			// Stop comes after the first row is Converted. When Go is enabled again, the aborted
			// text is logged and the Options menu is usable.
			Ui.Run(delegate { Toolbar(form, "toolBarButtonStop"); });
			Ui.WaitFor(delegate { return Get<ToolBarButton>(form, "toolBarButtonGo").Enabled ? form : null; });
			Assert.Contains(Gui.ResourceManager.GetString("string.conversionAborted"), LogBox(form));
			Assert.True(Get<MenuItem>(form, "menuItemOption").Enabled);
			FileNodeListViewItem[] rows = Rows(form);
			// The last row never started, and no row is left in Converting.
			Assert.Equal(EConversionStatus.NotYetConverted, rows[rows.Length - 1].FileNode.ConversionStatus);
			Assert.DoesNotContain(rows, r => r.FileNode.ConversionStatus == EConversionStatus.Converting);
		}

		[Fact]
		public void ViewLogStartsWordPadWithEachSelectedLog()
		{
			string dir = TempDir();
			string record = Path.Combine(dir, "wordpad.txt");
			// The script takes the viewer program's name and is put first on PATH, so starting the
			// viewer appends its argument to record. The ':' separator and chmod need a Unix-like
			// system.
			File.WriteAllText(Path.Combine(dir, "wordpad.exe"), "#!/bin/sh\necho \"$1\" >> " + record + "\n");
			Process.Start("chmod", "+x " + Path.Combine(dir, "wordpad.exe")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			try
			{
				UG2MDPMain form = StartUG2MDP();
				Add(form, Files(dir, "a.prt"));
				Convert(form);
				Select(form);
				// With nothing selected, View gives the fileNotSelected message and starts
				// nothing.
				Ui.WithModals(delegate { Toolbar(form, "toolBarButtonView"); }, Message(Gui.ResourceManager.GetString("string.fileNotSelected")));
				Select(form, 0);
				Ui.Click(form, "menuItemDisplayLog");
				Ui.WaitFor(delegate { return File.Exists(record) ? record : null; });
				// With row 0 selected, the viewer receives that row's log path, a.log.
				Assert.Equal(Path.Combine(dir, "a.log") + "\n", File.ReadAllText(record));
			}
			finally
			{
				// PATH is restored even if an assertion fails, so later tests start their usual
				// programs.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		[Fact]
		public void MenuTogglesFlipTheirCheckMarksAndReachTheBatchFile()
		{
			UG2MDPMain form = StartUG2MDP();
			Add(form, Files(TempDir(), "a.prt"));
			// Each click flips one switch from its default: log off, messages on, simple window
			// on.
			Ui.Click(form, "menuItemGenerateLog");
			Ui.Click(form, "menuItemMessageDisplay");
			Ui.Click(form, "menuItemSimpleDisplay");
			Assert.False(Get<MenuItem>(form, "menuItemGenerateLog").Checked);
			Assert.True(Get<MenuItem>(form, "menuItemMessageDisplay").Checked);
			Assert.True(Get<MenuItem>(form, "menuItemSimpleDisplay").Checked);
			string batch = File.ReadAllText(form.CreateBatchFile(Rows(form)[0]));
			// Off is written as 2 and on as 1. The defaults give acis_ver 1 for version index 0,
			// file_type 1 and save_type 2 for Mdp. Line ends are normalised so the text compares
			// on any platform.
			Assert.Contains("logfile = 2;\r\nmessage = 1;\r\nsimple_win = 1;\r\nacis_ver = 1;\r\nfile_type = 1;\r\nsave_type = 2;\r\n", batch.Replace(Environment.NewLine, "\r\n"));
			// conv_as_blank and solid_entity are 1 under the default options.
			Assert.Contains("conv_as_blank = 1;", batch);
			Assert.Contains("solid_entity = 1;", batch);
			// The compressed package has a save type code of its own.
			((ToMdpConfig)Rows(form)[0].FileNode.CnfData).SaveType = ESaveType.Mdz;
			batch = File.ReadAllText(form.CreateBatchFile(Rows(form)[0]));
			Assert.DoesNotContain("save_type = 1;", batch);
			Assert.DoesNotContain("save_type = 2;", batch);
		}

		[Fact]
		public void ExitAsksFirstThenSavesAndEnds()
		{
			UG2MDPMain form = StartUG2MDP();
			// Cancel at the exit question keeps the form shown and writes no settings file.
			Ui.WithModals(delegate { Ui.Click(form, "menuItemExit"); }, Cancel);
			Assert.True(Ui.Run(delegate { return form.Visible; }));
			Assert.False(File.Exists(CfgFile("ug2mdp")));
			// OK saves the settings and then ends the program, so the form closes or is disposed.
			Ui.WithModals(delegate { Ui.Click(form, "menuItemExit"); }, Message(UG2MDP.ResourceManager.GetString("string.exit")));
			Assert.True(File.Exists(CfgFile("ug2mdp")));
			Ui.WaitFor(delegate { return form.IsDisposed || !form.Visible ? form : null; });
		}

		[Fact]
		public void AboutShowsTheAboutDialog()
		{
			UG2MDPMain form = StartUG2MDP();
			Ui.WithModals(delegate { Ui.Click(form, "menuItemAbout"); }, delegate(Form about)
			{
				// UG2MDP supplies its own About dialog subclass, and its label names the program.
				Assert.IsType<UG2MDPAboutDialog>(about);
				Assert.Equal("UG2MDP", ((AboutDialog)about).labelTranslator.Text);
				Ok(about);
			});
		}

		[Fact]
		public void HelpStartsTheHelpFileBesideTheProgram()
		{
			UG2MDPMain form = StartUG2MDP();
			// The help file named in the resources must exist beside the program before it is
			// swapped for the recording script.
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, form.HelpFileName)));
			string record = Path.Combine(TempDir(), "help.txt");
			string script = Path.Combine(Application.StartupPath, "help-record.sh");
			File.WriteAllText(script, "#!/bin/sh\necho started >> " + record + "\n");
			Process.Start("chmod", "+x " + script).WaitForExit();
			try
			{
				form.HelpFileName = "help-record.sh";
				// The option dialog received its own copy of HelpFileName at start, so both fields
				// are changed.
				form.OptionDialog.HelpFileName = "help-record.sh";
				// Help in the menu and Help in the option dialog each start the script once, which
				// gives two "started" lines.
				Ui.Click(form, "menuItemHelp");
				Ui.WaitFor(delegate { return File.Exists(record) ? record : null; });
				Add(form, Files(TempDir(), "a.prt"));
				Ui.WithModals(delegate { Ui.Click(form, "menuItemConversion"); }, delegate(Form options)
				{
					((OptionDialog)options).buttonHelp.PerformClick();
					Cancel(options);
				});
				Ui.WaitFor(delegate { return File.ReadAllText(record) == "started\nstarted\n" ? record : null; });
			}
			finally
			{
				File.Delete(script);
			}
		}

		[Fact]
		public void LangSelectsJapaneseFormattingOrTheInvariantCulture()
		{
			string lang = Environment.GetEnvironmentVariable("LANG");
			try
			{
				// The culture is the forms' thread's own while the form is built, as in Main.
				Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
				// With a Japanese LANG, building the form sets the culture to ja-JP and the UI
				// culture to ja, and the title still reads UG2MDP.
				Assert.Equal("ja-JP ja UG2MDP", Ui.Run(delegate { UG2MDPMain form = new UG2MDPMain(); return System.Threading.Thread.CurrentThread.CurrentCulture.Name + " " + System.Threading.Thread.CurrentThread.CurrentUICulture.Name + " " + form.Text; }));
				Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
				// Any other language, here German, gives the invariant culture, whose empty names
				// leave only the separating space.
				Assert.Equal(" ", Ui.Run(delegate { new UG2MDPMain(); return System.Threading.Thread.CurrentThread.CurrentCulture.Name + " " + System.Threading.Thread.CurrentThread.CurrentUICulture.Name; }));
			}
			finally
			{
				// LANG is restored in finally so later tests build forms under the usual culture.
				Environment.SetEnvironmentVariable("LANG", lang);
			}
		}

		[Fact]
		public void EachPartReadsItsOwnStrings()
		{
			// Each assembly's ResourceManager reads only its own strings. The same key can differ
			// between programs, and the Gui assembly has no string.help at all, so it returns
			// null.
			Assert.Equal("trl.exe", UG2MDP.ResourceManager.GetString("string.translatorFileName"));
			Assert.Equal("mdp2ug_help.sh", MDP2UG.ResourceManager.GetString("string.help"));
			Assert.Equal("Conversion aborted.", Gui.ResourceManager.GetString("string.conversionAborted"));
			Assert.Null(Gui.ResourceManager.GetString("string.help"));
		}
	}
}
