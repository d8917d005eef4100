using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Gui.FromMdp;
using Gui.ToMdp;
using Gui.Translator;
using Gui.Translator.FromMdp;
using Gui.Translator.ToMdp;
using Gui.Utils;
using MDP2UG;
using UG2MDP;

namespace Tests
{
	/// <summary>
	/// Builds each program's forms as its Main does once CheckLicense() has passed, on the forms'
	/// thread, and drives them as a user does.
	/// </summary>
	public static class Programs
	{
		public static string CfgFile(string guiFileName)
		{
			return Path.Combine(Application.StartupPath, guiFileName + ".cfg");
		}

		/// <summary>
		/// UG2MDPMain.Main after the licence check, with Application.Run's Show.
		/// </summary>
		public static UG2MDPMain StartUG2MDP()
		{
			return Ui.Run(delegate
			{
				UG2MDPMain ObjMainForm = new UG2MDPMain();
				ObjMainForm.TranslatorLicense = new UG2MDPLicense();
				UG2MDPOptionDialog ObjOptionDialog = new UG2MDPOptionDialog();
				ObjOptionDialog.HelpFileName = ObjMainForm.HelpFileName;
				UG2MDPAboutDialog ObjAboutDialog = new UG2MDPAboutDialog();
				ObjMainForm.ToMdpSaveOptionDialog = new ToMdpSaveOptionDialog();
				ObjMainForm.OptionDialog = ObjOptionDialog;
				ObjMainForm.AboutDialog = ObjAboutDialog;
				ObjMainForm.OptionDialog.PresetDialog = new PresetDialog();
				ObjOptionDialog.PresetOptionsList = new ArrayList();
				ObjMainForm.SimpleDisplay = new UG2MDPSimpleDisplay();
				if (File.Exists(Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg"))
				{
					if (!ObjMainForm.LoadSettings())
					{
						try { File.Delete(Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg"); } catch { }
						ObjMainForm.ToMdpSaveOptionDialog.DefaultCnf = new ToMdpConfig();
						ObjMainForm.OptionDialog.DefaultPrm = new UG2MDPParameter("Default");
						ObjMainForm.TranslatorCnf = new Config();
					}
					UG2MDPParameter DefaultPrm = new UG2MDPParameter("Default");
					foreach (DictionaryEntry sDefaultPrm in DefaultPrm.Parameters)
					{
						if (!ObjMainForm.OptionDialog.DefaultPrm.Parameters.ContainsKey(sDefaultPrm.Key))
							ObjMainForm.OptionDialog.DefaultPrm.Parameters.Add(sDefaultPrm.Key, sDefaultPrm.Value);
					}
				}
				else
				{
					ObjMainForm.ToMdpSaveOptionDialog.DefaultCnf = new ToMdpConfig();
					ObjMainForm.OptionDialog.DefaultPrm = new UG2MDPParameter("Default");
					ObjMainForm.TranslatorCnf = new Config();
				}
				ObjMainForm.SetTranslatorConfiguration();
				ObjMainForm.Show();
				return ObjMainForm;
			});
		}

		/// <summary>
		/// MDP2UGMain.Main after the licence check, with Application.Run's Show.
		/// </summary>
		public static MDP2UGMain StartMDP2UG()
		{
			return Ui.Run(delegate
			{
				MDP2UGMain ObjMainForm = new MDP2UGMain();
				ObjMainForm.TranslatorLicense = new MDP2UGLicense();
				MDP2UGOptionDialog ObjOptionDialog = new MDP2UGOptionDialog();
				ObjOptionDialog.HelpFileName = ObjMainForm.HelpFileName;
				ObjMainForm.FromMdpSaveOptionDialog = new FromMdpSaveOptionDialog();
				ObjMainForm.OptionDialog = ObjOptionDialog;
				ObjMainForm.AboutDialog = new AboutDialog();
				ObjMainForm.AboutDialog.labelTranslator.Text = ObjMainForm.Text;
				ObjMainForm.OptionDialog.PresetDialog = new PresetDialog();
				ObjOptionDialog.PresetOptionsList = new ArrayList();
				ObjMainForm.SimpleDisplay = new ProgressBarForm();
				string cfgFileName = Application.StartupPath + "\\" + ObjMainForm.TranslatorGuiFileName + ".cfg";
				if (!File.Exists(cfgFileName) || !ObjMainForm.LoadSettings())
				{
					try { File.Delete(cfgFileName); } catch { }
					ObjMainForm.FromMdpSaveOptionDialog.DefaultCnf = new FromMdpConfig();
					ObjMainForm.OptionDialog.DefaultPrm = new MDP2UGParameter("Default");
					ObjMainForm.TranslatorCnf = new Config();
				}
				foreach (DictionaryEntry sDefaultPrm in new MDP2UGParameter("Default").Parameters)
				{
					if (!ObjMainForm.OptionDialog.DefaultPrm.Parameters.ContainsKey(sDefaultPrm.Key))
						ObjMainForm.OptionDialog.DefaultPrm.Parameters.Add(sDefaultPrm.Key, sDefaultPrm.Value);
				}
				ObjMainForm.SetTranslatorConfiguration();
				ObjMainForm.Show();
				return ObjMainForm;
			});
		}

		/// <summary>
		/// Closes the window, as its close box does; the program saves its settings then.
		/// </summary>
		public static void Close(MainForm form)
		{
			Ui.Run(delegate { form.Close(); });
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "trltest-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Makes files of the given names, with some content, in the folder.
		/// </summary>
		public static string[] Files(string dir, params string[] names)
		{
			string[] paths = new string[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				paths[i] = Path.Combine(dir, names[i]);
				File.WriteAllText(paths[i], "part " + names[i]);
			}
			return paths;
		}

		public static void Toolbar(MainForm form, string button)
		{
			ToolBarButton b = (ToolBarButton)Ui.Field(form, button);
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(form.toolBar, new object[] { new ToolBarButtonClickEventArgs(b) });
		}

		/// <summary>
		/// Adds the files through toolbar Add and the open dialog.
		/// </summary>
		public static void Add(MainForm form, params string[] paths)
		{
			Ui.WithModals(delegate { Toolbar(form, "toolBarButtonAdd"); }, OpenFiles(paths));
		}

		/// <summary>
		/// Drops the files on the list, as a file manager does.
		/// </summary>
		public static void Drop(MainForm form, params string[] paths)
		{
			DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
			Raise(form.fileListControl.listView, "OnDragEnter", drop);
			Raise(form.fileListControl.listView, "OnDragDrop", drop);
		}

		/// <summary>
		/// Answers an open or save dialog with the files typed into its name box.
		/// </summary>
		public static Action<Form> OpenFiles(params string[] paths)
		{
			return delegate(Form dialog)
			{
				ComboBox name = null;
				Button open = null;
				foreach (Control c in dialog.Controls)
				{
					if (c.GetType() == typeof(ComboBox) && name == null && c.TabIndex >= 0 && IsNameBox(dialog, c))
						name = (ComboBox)c;
					if (c is Button && (c.Text == "Open" || c.Text == "Save"))
						open = (Button)c;
				}
				name.Text = paths.Length == 1 ? paths[0] : "\"" + string.Join("\" \"", paths) + "\"";
				open.PerformClick();
			};
		}

		static bool IsNameBox(Form dialog, Control c)
		{
			// The name box is the combo box placed right of the "File name:" label.
			foreach (Control l in dialog.Controls)
				if (l is Label && l.Text.StartsWith("File name") && Math.Abs(l.Top - c.Top) < 10)
					return true;
			return false;
		}

		public static string MessageText(Form box)
		{
			return (string)Ui.Field(box, "msgbox_text");
		}

		public static void Ok(Form f)
		{
			f.DialogResult = DialogResult.OK;
		}

		public static void Cancel(Form f)
		{
			f.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Answers a message box with OK after checking that it shows the text.
		/// </summary>
		public static Action<Form> Message(string text)
		{
			return delegate(Form box)
			{
				Xunit.Assert.Contains(text, MessageText(box));
				Ok(box);
			};
		}

		public static FileNodeListViewItem[] Rows(MainForm form)
		{
			return Ui.Run(delegate
			{
				FileNodeListViewItem[] rows = new FileNodeListViewItem[form.fileListControl.listView.Items.Count];
				form.fileListControl.listView.Items.CopyTo(rows, 0);
				return rows;
			});
		}

		public static void Select(MainForm form, params int[] rows)
		{
			Ui.Run(delegate
			{
				foreach (ListViewItem item in form.fileListControl.listView.Items)
					item.Selected = Array.IndexOf(rows, item.Index) >= 0;
			});
		}

		/// <summary>
		/// Starts the conversion with toolbar Go and waits for the run to end.
		/// </summary>
		public static void Convert(MainForm form, params Action<Form>[] answers)
		{
			Ui.WithModals(delegate { Toolbar(form, "toolBarButtonGo"); }, answers);
			Ui.WaitFor(delegate { return form.cnvThread == null && ((ToolBarButton)Ui.Field(form, "toolBarButtonGo")).Enabled ? form : null; });
		}

		/// <summary>
		/// Raises a control's event as Windows Forms does, through its protected On... method.
		/// </summary>
		public static void Raise(Control control, string onEvent, EventArgs e)
		{
			MethodInfo method = null;
			for (Type t = control.GetType(); method == null; t = t.BaseType)
				method = t.GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			method.Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Runs the action after the current answer, for a click that opens a further window.
		/// </summary>
		public static void Later(Control control, Action action)
		{
			control.BeginInvoke(action);
		}

		public static T Get<T>(object o, string field)
		{
			return (T)Ui.Field(o, field);
		}

		public static string LogBox(MainForm form)
		{
			return Ui.Run(delegate { return form.fileListControl.richTextBox.Text; });
		}
	}
}
