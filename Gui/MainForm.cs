/*
 * Runs a batch file-conversion window: input files are gathered into a list view, each row gets
 * output and log names built from default settings, and a background conversion thread processes
 * the rows while engine output streams into a log box. Files come in through the Add button or by
 * drag-and-drop. Each one becomes a FileNode inside a FileNodeListViewItem, with its config taken
 * from the save-option dialog that matches TranslatorType. Convert checks for input/output name
 * clashes and existing outputs, stores the log box handle in pTB, then hands the rows to
 * ConversionThread; its callbacks re-enable the controls through Invoke. SaveSettings and
 * LoadSettings keep settings in a binary .cfg file beside the executable, and both must use the
 * same Hashtable keys.
 */
namespace Gui
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using System.Threading;
	using System.Globalization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.IO;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using Gui.Utils;

	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		#region Members
		public bool BatchFileGenerated = false;

		/// <summary>
		/// License control
		/// </summary>
		private License translatorLicense;
		/// <summary>
		/// CheckLicense reads KEY, sC2_SYSVER and sC2_SYSVER_BASE from this object, so it has to be
		/// assigned before CheckLicense runs.
		/// </summary>
		public License TranslatorLicense
		{
			get{return translatorLicense;}
			set{translatorLicense = value;}
		}

		/// <summary>
		/// Translator config
		/// </summary>
		private Gui.Translator.Config translatorCnf;
		/// <summary>
		/// The three menu toggles write into this object and SetTranslatorConfiguration reads it
		/// back. SaveSettings stores it under "TranslatorCnf", and LoadSettings replaces it from
		/// that key.
		/// </summary>
		public Gui.Translator.Config TranslatorCnf
		{
			get{return translatorCnf;}
			set{translatorCnf = value;}
		}

		/// <summary>
		/// Translator type
		/// </summary>
		private Gui.Translator.TranslatorType translatorType;
		/// <summary>
		/// Chooses which save-option dialog and config type is used when adding rows, editing
		/// output settings and saving or loading settings. A value other than ToMdp or FromMdp
		/// makes Add and drop add nothing, and SaveSettings then stores no "DefaultCnf" entry.
		/// </summary>
		public Gui.Translator.TranslatorType TranslatorType
		{
			get{return translatorType;}
			set{translatorType = value;}
		}

		/// <summary>
		/// 変換エンジン
		/// </summary>
		private string translatorFileName;
		/// <summary>
		/// Passed to ConversionThread by Convert, together with the rows to process.
		/// </summary>
		public string TranslatorFileName
		{
			get{return translatorFileName;}
			set{translatorFileName = value;}
		}

		/// <summary>
		/// ユーザーインターフェイスファイル
		/// </summary>
		private string translatorGuiFileName;
		/// <summary>
		/// Base name of the settings file: SaveSettings and LoadSettings both use
		/// Application.StartupPath, a backslash, this name and ".cfg".
		/// </summary>
		public string TranslatorGuiFileName
		{
			get{return translatorGuiFileName;}
			set{translatorGuiFileName = value;}
		}

		/// <summary>
		/// ヘルプファイル名
		/// </summary>
		private string helpFileName;
		/// <summary>
		/// Appended to Application.StartupPath with a forward slash and opened through the shell by
		/// menuItemHelp_Click.
		/// </summary>
		public string HelpFileName
		{
			get{return helpFileName;}
			set{helpFileName = value;}
		}

		/// <summary>
		/// Options dialog
		/// </summary>
		private OptionDialog optionDialog;
		/// <summary>
		/// Supplies a copy of DefaultPrm for every new row, edits per-row parameters in
		/// menuItemConversion_Click, and provides DefaultPrm and PresetOptionsList to the settings
		/// file.
		/// </summary>
		public OptionDialog OptionDialog
		{
			get{return optionDialog;}
			set{optionDialog = value;}
		}

		/// <summary>
		/// Existing files dialog
		/// </summary>
		private ExistingFilesForm existingFilesForm;

		/// <summary>
		/// 付加情報ダイアログ
		/// </summary>
		private AboutDialog aboutDialog;
		/// <summary>
		/// menuItemAbout_Click shows this dialog modally, so it must be assigned before the About
		/// command is used.
		/// </summary>
		public AboutDialog AboutDialog
		{
			get{return aboutDialog;}
			set{aboutDialog = value;}
		}

		/// <summary>
		/// Starts checked; each click flips it and copies the new state into TranslatorCnf.LogFile.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemGenerateLog;
		/// <summary>
		/// The help provider
		/// </summary>
		public HelpProvider helpProvider;

		/// <summary>
		/// Its Click handler opens HelpFileName through the shell.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemHelp;
		/// <summary>
		/// FileまたはDirectoryリストビューコントロール
		/// </summary>
		public FileListControl fileListControl;
		/// <summary>
		/// Enabled while no run is active; DisableButtonsBeforeConversion and
		/// EnableButtonsAfterConversion always set it opposite to menuItemStopConversion.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemExecuteConversion;
		private System.Windows.Forms.MenuItem menuItemStopConversion;
		private System.Windows.Forms.MenuItem menuItemConversion;
		private System.Windows.Forms.MenuItem menuItemOutput;

		/// <summary>
		/// ToMdp save options dialog
		/// </summary>
		private Gui.ToMdp.ToMdpSaveOptionDialog toMdpSaveOptionDialog;
		/// <summary>
		/// New ToMdp rows take their config from DefaultCnf, and DefaultCnf.SaveType selects the
		/// output extension through GetFileExtensionFromSaveType. menuItemOutputSettings_Click uses
		/// the backing field directly, which is the same object.
		/// </summary>
		public Gui.ToMdp.ToMdpSaveOptionDialog ToMdpSaveOptionDialog
		{
			get{return toMdpSaveOptionDialog;}
			set{toMdpSaveOptionDialog = value;}
		}

		/// <summary>
		/// FromMdp save options dialog
		/// </summary>
		private Gui.FromMdp.FromMdpSaveOptionDialog fromMdpSaveOptionDialog;
		/// <summary>
		/// For FromMdp rows, DefaultCnf.Extension is an index into FromMdpConfig.Extensions that
		/// gives the output extension.
		/// </summary>
		public Gui.FromMdp.FromMdpSaveOptionDialog FromMdpSaveOptionDialog
		{
			get{return fromMdpSaveOptionDialog;}
			set{fromMdpSaveOptionDialog = value;}
		}
				
		/// <summary>
		/// ShowProgressBarCallback and HideProgressBarCallback show and hide this form through
		/// Invoke, so it must be assigned before either callback runs.
		/// </summary>
		private ProgressBarForm simpleDisplay;
		public ProgressBarForm SimpleDisplay
		{
			get{return simpleDisplay;}
			set{simpleDisplay = value;}
		}

		/// <summary>
		/// Set by Convert when a run starts and cleared to null by CnvCompleteCallback.
		/// menuItemStopConversion_Click acts only while it is non-null.
		/// </summary>
		public ConversionThread cnvThread;

		public System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.StatusBar statusBar;
		public System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// The enabled states of the toolbar buttons are swapped as a group by
		/// DisableButtonsBeforeConversion and EnableButtonsAfterConversion.
		/// </summary>
		private System.Windows.Forms.ToolBarButton toolBarButtonGo;
		private System.Windows.Forms.ToolBarButton toolBarButtonStop;
		private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
		private System.Windows.Forms.ToolBarButton toolBarButtonView;
		/// <summary>
		/// menuItem1 holds the log toggle, run, stop and exit commands. menuItem4 holds the three
		/// display toggles and menuItem5 holds help and about, as arranged in InitializeComponent.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem1;
		public System.Windows.Forms.MenuItem menuItem4;
		public System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem24;
		/// <summary>
		/// Holds the conversion and output settings commands; it is disabled during a run.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItemOption;
		private System.Windows.Forms.MenuItem menuItemAbout;
		public System.Windows.Forms.ToolBarButton toolBarButtonAdd;
		private System.Windows.Forms.ToolBarButton toolBarButtonRemove;
		/// <summary>
		/// Allows several files to be picked at once. GetTargetExtensionList also reads its Filter
		/// to decide which dropped files are accepted.
		/// </summary>
		public System.Windows.Forms.OpenFileDialog AddFileDialog;
		/// <summary>
		/// Holds only the output-settings command and is shown by listView_MouseDown on a right
		/// click.
		/// </summary>
		public System.Windows.Forms.ContextMenu fileListContextMenu;
		private System.Windows.Forms.MenuItem menuItemOutputSettings;
		public System.Windows.Forms.MenuItem menuItemExit;
		/// <summary>
		/// The check marks of these three toggles mirror TranslatorCnf.SimpleWin, Message and
		/// LogFile.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemSimpleDisplay;
		private System.Windows.Forms.MenuItem menuItemMessageDisplay;
		private System.Windows.Forms.MenuItem menuItemDisplayLog;
		/// <summary>
		/// Owns the ImageList created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Methods

		#region CreateBatchFile

		/// <summary>
		/// This is virtual so a derived form can supply the content. Here it returns null.
		/// </summary>
		public virtual string CreateBatchFile(FileNodeListViewItem item)
		{
			return null;
		}

		#endregion

		#region Fields & Delegates

		#region IntPtr pTB
		/// <summary>
		/// This is IntPtr.Zero until Convert first starts a thread.
		/// </summary>
		private IntPtr pTB = IntPtr.Zero;
		#endregion //IntPtr pTB

		#region Delegates
		/// <summary>
		/// These parameterless delegate types wrap form methods passed to Control.Invoke, so that
		/// the conversion callbacks run them on the thread that owns the controls.
		/// </summary>
		public delegate void EnableButtons();
		/// <summary>
		/// Returns bool so it can wrap Control.Focus, whose signature is bool with no parameters.
		/// </summary>
		public delegate bool FocusDelegate();
		public delegate void ShowProgressBar();
		public delegate void HideProgressBar();
		#endregion //Delegates

		#region List<string> lsstrTargetExsts
		/// <summary>
		/// Lower-cased filter patterns, filled lazily by GetTargetExtensionList. Once the list is
		/// non-empty it is never rebuilt, so a later change to AddFileDialog.Filter is not seen.
		/// </summary>
		private List<string> lsstrTargetExsts= new List<string>();
		#endregion //List<string> lsstrTargetExsts

		#endregion //Fields & Delegates

		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm()
		{
			// Any LANG value starting with "ja" selects Japanese formatting and resources. A value
			// that is unset, one character long or anything else selects the invariant culture.
			// This has to run before InitializeComponent, because the resource lookups there read
			// the UI culture in effect at that moment.
			if (Environment.GetEnvironmentVariable("LANG") != null && Environment.GetEnvironmentVariable("LANG").Length > 1)
			{
				if (Environment.GetEnvironmentVariable("LANG").StartsWith("ja"))
				{
					// Formatting uses the specific culture ja-JP, while resource lookup uses the
					// neutral culture "ja", which resource fallback resolves to.
					System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja-JP");
					System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
				}
				else
				{
					System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
					System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
				}
			}
			else
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;				
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These handlers are attached only after InitializeComponent, because fileListControl
			// does not exist before it runs.
			fileListControl.listView.MouseDown         += new MouseEventHandler(this.listView_MouseDown);
			fileListControl.listView.DragEnter         += new DragEventHandler(this.listView_DragEnter);
			fileListControl.listView.DragDrop          += new DragEventHandler(this.listView_DragDrop);
			fileListControl.listView.DoubleClick       += new System.EventHandler(listView_DoubleClick);

			// Created once here and reused by OverwriteExistingFiles on every run.
			existingFilesForm = new ExistingFilesForm();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The handlers are detached before base.Dispose, while fileListControl still exists.
			fileListControl.listView.MouseDown         -= new MouseEventHandler(this.listView_MouseDown);
			fileListControl.listView.DragEnter         -= new DragEventHandler(this.listView_DragEnter);
			fileListControl.listView.DragDrop          -= new DragEventHandler(this.listView_DragDrop);
			fileListControl.listView.DoubleClick       -= new System.EventHandler(listView_DoubleClick);

			// The ImageList is released only on the managed-dispose path, through components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRemove = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonGo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonStop = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonView = new System.Windows.Forms.ToolBarButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemGenerateLog = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemExecuteConversion = new System.Windows.Forms.MenuItem();
			this.menuItemStopConversion = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemOption = new System.Windows.Forms.MenuItem();
			this.menuItemConversion = new System.Windows.Forms.MenuItem();
			this.menuItemOutput = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemSimpleDisplay = new System.Windows.Forms.MenuItem();
			this.menuItemMessageDisplay = new System.Windows.Forms.MenuItem();
			this.menuItemDisplayLog = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.AddFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.fileListContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemOutputSettings = new System.Windows.Forms.MenuItem();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.fileListControl = new Gui.FileListControl();
			this.SuspendLayout();
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = resources.GetString("toolBar.AccessibleDescription");
			this.toolBar.AccessibleName = resources.GetString("toolBar.AccessibleName");
			this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar.Anchor")));
			this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar.Appearance")));
			this.toolBar.AutoSize = ((bool)(resources.GetObject("toolBar.AutoSize")));
			this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar.BackgroundImage")));
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.toolBarButtonAdd,
																					   this.toolBarButtonRemove,
																					   this.toolBarButtonGo,
																					   this.toolBarButtonStop,
																					   this.toolBarButtonDelete,
																					   this.toolBarButtonView});
			this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar.ButtonSize")));
			this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar.Dock")));
			this.toolBar.DropDownArrows = ((bool)(resources.GetObject("toolBar.DropDownArrows")));
			this.toolBar.Enabled = ((bool)(resources.GetObject("toolBar.Enabled")));
			this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject("toolBar.Font")));
			this.helpProvider.SetHelpKeyword(this.toolBar, resources.GetString("toolBar.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.toolBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolBar.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.toolBar, resources.GetString("toolBar.HelpString"));
			this.toolBar.ImageList = this.imageList;
			this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar.ImeMode")));
			this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject("toolBar.Location")));
			this.toolBar.Name = "toolBar";
			this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar.RightToLeft")));
			this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject("toolBar.ShowHelp"))));
			this.toolBar.ShowToolTips = ((bool)(resources.GetObject("toolBar.ShowToolTips")));
			this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject("toolBar.Size")));
			this.toolBar.TabIndex = ((int)(resources.GetObject("toolBar.TabIndex")));
			this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar.TextAlign")));
			this.toolBar.Visible = ((bool)(resources.GetObject("toolBar.Visible")));
			this.toolBar.Wrappable = ((bool)(resources.GetObject("toolBar.Wrappable")));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// toolBarButtonAdd
			// 
			this.toolBarButtonAdd.Enabled = ((bool)(resources.GetObject("toolBarButtonAdd.Enabled")));
			this.toolBarButtonAdd.ImageIndex = ((int)(resources.GetObject("toolBarButtonAdd.ImageIndex")));
			this.toolBarButtonAdd.Text = resources.GetString("toolBarButtonAdd.Text");
			this.toolBarButtonAdd.ToolTipText = resources.GetString("toolBarButtonAdd.ToolTipText");
			this.toolBarButtonAdd.Visible = ((bool)(resources.GetObject("toolBarButtonAdd.Visible")));
			// 
			// toolBarButtonRemove
			// 
			this.toolBarButtonRemove.Enabled = ((bool)(resources.GetObject("toolBarButtonRemove.Enabled")));
			this.toolBarButtonRemove.ImageIndex = ((int)(resources.GetObject("toolBarButtonRemove.ImageIndex")));
			this.toolBarButtonRemove.Text = resources.GetString("toolBarButtonRemove.Text");
			this.toolBarButtonRemove.ToolTipText = resources.GetString("toolBarButtonRemove.ToolTipText");
			this.toolBarButtonRemove.Visible = ((bool)(resources.GetObject("toolBarButtonRemove.Visible")));
			// 
			// toolBarButtonGo
			// 
			this.toolBarButtonGo.Enabled = ((bool)(resources.GetObject("toolBarButtonGo.Enabled")));
			this.toolBarButtonGo.ImageIndex = ((int)(resources.GetObject("toolBarButtonGo.ImageIndex")));
			this.toolBarButtonGo.Text = resources.GetString("toolBarButtonGo.Text");
			this.toolBarButtonGo.ToolTipText = resources.GetString("toolBarButtonGo.ToolTipText");
			this.toolBarButtonGo.Visible = ((bool)(resources.GetObject("toolBarButtonGo.Visible")));
			// 
			// toolBarButtonStop
			// 
			this.toolBarButtonStop.Enabled = ((bool)(resources.GetObject("toolBarButtonStop.Enabled")));
			this.toolBarButtonStop.ImageIndex = ((int)(resources.GetObject("toolBarButtonStop.ImageIndex")));
			this.toolBarButtonStop.Text = resources.GetString("toolBarButtonStop.Text");
			this.toolBarButtonStop.ToolTipText = resources.GetString("toolBarButtonStop.ToolTipText");
			this.toolBarButtonStop.Visible = ((bool)(resources.GetObject("toolBarButtonStop.Visible")));
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.Enabled = ((bool)(resources.GetObject("toolBarButtonDelete.Enabled")));
			this.toolBarButtonDelete.ImageIndex = ((int)(resources.GetObject("toolBarButtonDelete.ImageIndex")));
			this.toolBarButtonDelete.Text = resources.GetString("toolBarButtonDelete.Text");
			this.toolBarButtonDelete.ToolTipText = resources.GetString("toolBarButtonDelete.ToolTipText");
			this.toolBarButtonDelete.Visible = ((bool)(resources.GetObject("toolBarButtonDelete.Visible")));
			// 
			// toolBarButtonView
			// 
			this.toolBarButtonView.Enabled = ((bool)(resources.GetObject("toolBarButtonView.Enabled")));
			this.toolBarButtonView.ImageIndex = ((int)(resources.GetObject("toolBarButtonView.ImageIndex")));
			this.toolBarButtonView.Text = resources.GetString("toolBarButtonView.Text");
			this.toolBarButtonView.ToolTipText = resources.GetString("toolBarButtonView.ToolTipText");
			this.toolBarButtonView.Visible = ((bool)(resources.GetObject("toolBarButtonView.Visible")));
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// statusBar
			// 
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.helpProvider.SetHelpKeyword(this.statusBar, resources.GetString("statusBar.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.statusBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusBar.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.statusBar, resources.GetString("statusBar.HelpString"));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.helpProvider.SetShowHelp(this.statusBar, ((bool)(resources.GetObject("statusBar.ShowHelp"))));
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItemOption,
																					 this.menuItem4,
																					 this.menuItem5});
			this.mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu.RightToLeft")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemGenerateLog,
																					  this.menuItem9,
																					  this.menuItemExecuteConversion,
																					  this.menuItemStopConversion,
																					  this.menuItem12,
																					  this.menuItemExit});
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// menuItemGenerateLog
			// 
			this.menuItemGenerateLog.Checked = true;
			this.menuItemGenerateLog.Enabled = ((bool)(resources.GetObject("menuItemGenerateLog.Enabled")));
			this.menuItemGenerateLog.Index = 0;
			this.menuItemGenerateLog.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemGenerateLog.Shortcut")));
			this.menuItemGenerateLog.ShowShortcut = ((bool)(resources.GetObject("menuItemGenerateLog.ShowShortcut")));
			this.menuItemGenerateLog.Text = resources.GetString("menuItemGenerateLog.Text");
			this.menuItemGenerateLog.Visible = ((bool)(resources.GetObject("menuItemGenerateLog.Visible")));
			this.menuItemGenerateLog.Click += new System.EventHandler(this.menuItemGenerateLog_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Enabled = ((bool)(resources.GetObject("menuItem9.Enabled")));
			this.menuItem9.Index = 1;
			this.menuItem9.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem9.Shortcut")));
			this.menuItem9.ShowShortcut = ((bool)(resources.GetObject("menuItem9.ShowShortcut")));
			this.menuItem9.Text = resources.GetString("menuItem9.Text");
			this.menuItem9.Visible = ((bool)(resources.GetObject("menuItem9.Visible")));
			// 
			// menuItemExecuteConversion
			// 
			this.menuItemExecuteConversion.Enabled = ((bool)(resources.GetObject("menuItemExecuteConversion.Enabled")));
			this.menuItemExecuteConversion.Index = 2;
			this.menuItemExecuteConversion.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemExecuteConversion.Shortcut")));
			this.menuItemExecuteConversion.ShowShortcut = ((bool)(resources.GetObject("menuItemExecuteConversion.ShowShortcut")));
			this.menuItemExecuteConversion.Text = resources.GetString("menuItemExecuteConversion.Text");
			this.menuItemExecuteConversion.Visible = ((bool)(resources.GetObject("menuItemExecuteConversion.Visible")));
			this.menuItemExecuteConversion.Click += new System.EventHandler(this.menuItemExecuteConversion_Click);
			// 
			// menuItemStopConversion
			// 
			this.menuItemStopConversion.Enabled = ((bool)(resources.GetObject("menuItemStopConversion.Enabled")));
			this.menuItemStopConversion.Index = 3;
			this.menuItemStopConversion.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemStopConversion.Shortcut")));
			this.menuItemStopConversion.ShowShortcut = ((bool)(resources.GetObject("menuItemStopConversion.ShowShortcut")));
			this.menuItemStopConversion.Text = resources.GetString("menuItemStopConversion.Text");
			this.menuItemStopConversion.Visible = ((bool)(resources.GetObject("menuItemStopConversion.Visible")));
			this.menuItemStopConversion.Click += new System.EventHandler(this.menuItemStopConversion_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 4;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// menuItemExit
			// 
			this.menuItemExit.Enabled = ((bool)(resources.GetObject("menuItemExit.Enabled")));
			this.menuItemExit.Index = 5;
			this.menuItemExit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemExit.Shortcut")));
			this.menuItemExit.ShowShortcut = ((bool)(resources.GetObject("menuItemExit.ShowShortcut")));
			this.menuItemExit.Text = resources.GetString("menuItemExit.Text");
			this.menuItemExit.Visible = ((bool)(resources.GetObject("menuItemExit.Visible")));
			// 
			// menuItemOption
			// 
			this.menuItemOption.Enabled = ((bool)(resources.GetObject("menuItemOption.Enabled")));
			this.menuItemOption.Index = 1;
			this.menuItemOption.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.menuItemConversion,
																							this.menuItemOutput});
			this.menuItemOption.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemOption.Shortcut")));
			this.menuItemOption.ShowShortcut = ((bool)(resources.GetObject("menuItemOption.ShowShortcut")));
			this.menuItemOption.Text = resources.GetString("menuItemOption.Text");
			this.menuItemOption.Visible = ((bool)(resources.GetObject("menuItemOption.Visible")));
			// 
			// menuItemConversion
			// 
			this.menuItemConversion.Enabled = ((bool)(resources.GetObject("menuItemConversion.Enabled")));
			this.menuItemConversion.Index = 0;
			this.menuItemConversion.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemConversion.Shortcut")));
			this.menuItemConversion.ShowShortcut = ((bool)(resources.GetObject("menuItemConversion.ShowShortcut")));
			this.menuItemConversion.Text = resources.GetString("menuItemConversion.Text");
			this.menuItemConversion.Visible = ((bool)(resources.GetObject("menuItemConversion.Visible")));
			this.menuItemConversion.Click += new System.EventHandler(this.menuItemConversion_Click);
			// 
			// menuItemOutput
			// 
			this.menuItemOutput.Enabled = ((bool)(resources.GetObject("menuItemOutput.Enabled")));
			this.menuItemOutput.Index = 1;
			this.menuItemOutput.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemOutput.Shortcut")));
			this.menuItemOutput.ShowShortcut = ((bool)(resources.GetObject("menuItemOutput.ShowShortcut")));
			this.menuItemOutput.Text = resources.GetString("menuItemOutput.Text");
			this.menuItemOutput.Visible = ((bool)(resources.GetObject("menuItemOutput.Visible")));
			this.menuItemOutput.Click += new System.EventHandler(this.menuItemOutput_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 2;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemSimpleDisplay,
																					  this.menuItemMessageDisplay,
																					  this.menuItemDisplayLog});
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// menuItemSimpleDisplay
			// 
			this.menuItemSimpleDisplay.Enabled = ((bool)(resources.GetObject("menuItemSimpleDisplay.Enabled")));
			this.menuItemSimpleDisplay.Index = 0;
			this.menuItemSimpleDisplay.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemSimpleDisplay.Shortcut")));
			this.menuItemSimpleDisplay.ShowShortcut = ((bool)(resources.GetObject("menuItemSimpleDisplay.ShowShortcut")));
			this.menuItemSimpleDisplay.Text = resources.GetString("menuItemSimpleDisplay.Text");
			this.menuItemSimpleDisplay.Visible = ((bool)(resources.GetObject("menuItemSimpleDisplay.Visible")));
			this.menuItemSimpleDisplay.Click += new System.EventHandler(this.menuItemSimpleDisplay_Click);
			// 
			// menuItemMessageDisplay
			// 
			this.menuItemMessageDisplay.Enabled = ((bool)(resources.GetObject("menuItemMessageDisplay.Enabled")));
			this.menuItemMessageDisplay.Index = 1;
			this.menuItemMessageDisplay.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMessageDisplay.Shortcut")));
			this.menuItemMessageDisplay.ShowShortcut = ((bool)(resources.GetObject("menuItemMessageDisplay.ShowShortcut")));
			this.menuItemMessageDisplay.Text = resources.GetString("menuItemMessageDisplay.Text");
			this.menuItemMessageDisplay.Visible = ((bool)(resources.GetObject("menuItemMessageDisplay.Visible")));
			this.menuItemMessageDisplay.Click += new System.EventHandler(this.menuItemMessageDisplay_Click);
			// 
			// menuItemDisplayLog
			// 
			this.menuItemDisplayLog.Enabled = ((bool)(resources.GetObject("menuItemDisplayLog.Enabled")));
			this.menuItemDisplayLog.Index = 2;
			this.menuItemDisplayLog.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDisplayLog.Shortcut")));
			this.menuItemDisplayLog.ShowShortcut = ((bool)(resources.GetObject("menuItemDisplayLog.ShowShortcut")));
			this.menuItemDisplayLog.Text = resources.GetString("menuItemDisplayLog.Text");
			this.menuItemDisplayLog.Visible = ((bool)(resources.GetObject("menuItemDisplayLog.Visible")));
			this.menuItemDisplayLog.Click += new System.EventHandler(this.menuItemDisplayLog_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 3;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemHelp,
																					  this.menuItem24,
																					  this.menuItemAbout});
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Enabled = ((bool)(resources.GetObject("menuItemHelp.Enabled")));
			this.menuItemHelp.Index = 0;
			this.menuItemHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemHelp.Shortcut")));
			this.menuItemHelp.ShowShortcut = ((bool)(resources.GetObject("menuItemHelp.ShowShortcut")));
			this.menuItemHelp.Text = resources.GetString("menuItemHelp.Text");
			this.menuItemHelp.Visible = ((bool)(resources.GetObject("menuItemHelp.Visible")));
			this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Enabled = ((bool)(resources.GetObject("menuItem24.Enabled")));
			this.menuItem24.Index = 1;
			this.menuItem24.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem24.Shortcut")));
			this.menuItem24.ShowShortcut = ((bool)(resources.GetObject("menuItem24.ShowShortcut")));
			this.menuItem24.Text = resources.GetString("menuItem24.Text");
			this.menuItem24.Visible = ((bool)(resources.GetObject("menuItem24.Visible")));
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Enabled = ((bool)(resources.GetObject("menuItemAbout.Enabled")));
			this.menuItemAbout.Index = 2;
			this.menuItemAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAbout.Shortcut")));
			this.menuItemAbout.ShowShortcut = ((bool)(resources.GetObject("menuItemAbout.ShowShortcut")));
			this.menuItemAbout.Text = resources.GetString("menuItemAbout.Text");
			this.menuItemAbout.Visible = ((bool)(resources.GetObject("menuItemAbout.Visible")));
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// AddFileDialog
			// 
			this.AddFileDialog.Filter = resources.GetString("AddFileDialog.Filter");
			this.AddFileDialog.Multiselect = true;
			this.AddFileDialog.Title = resources.GetString("AddFileDialog.Title");
			// 
			// fileListContextMenu
			// 
			this.fileListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.menuItemOutputSettings});
			this.fileListContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileListContextMenu.RightToLeft")));
			// 
			// menuItemOutputSettings
			// 
			this.menuItemOutputSettings.Enabled = ((bool)(resources.GetObject("menuItemOutputSettings.Enabled")));
			this.menuItemOutputSettings.Index = 0;
			this.menuItemOutputSettings.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemOutputSettings.Shortcut")));
			this.menuItemOutputSettings.ShowShortcut = ((bool)(resources.GetObject("menuItemOutputSettings.ShowShortcut")));
			this.menuItemOutputSettings.Text = resources.GetString("menuItemOutputSettings.Text");
			this.menuItemOutputSettings.Visible = ((bool)(resources.GetObject("menuItemOutputSettings.Visible")));
			this.menuItemOutputSettings.Click += new System.EventHandler(this.menuItemOutputSettings_Click);
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = resources.GetString("helpProvider.HelpNamespace");
			// 
			// fileListControl
			// 
			this.fileListControl.AccessibleDescription = resources.GetString("fileListControl.AccessibleDescription");
			this.fileListControl.AccessibleName = resources.GetString("fileListControl.AccessibleName");
			this.fileListControl.AllowDrop = true;
			this.fileListControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fileListControl.Anchor")));
			this.fileListControl.AutoScroll = ((bool)(resources.GetObject("fileListControl.AutoScroll")));
			this.fileListControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("fileListControl.AutoScrollMargin")));
			this.fileListControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("fileListControl.AutoScrollMinSize")));
			this.fileListControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileListControl.BackgroundImage")));
			this.fileListControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fileListControl.Dock")));
			this.fileListControl.Enabled = ((bool)(resources.GetObject("fileListControl.Enabled")));
			this.fileListControl.Font = ((System.Drawing.Font)(resources.GetObject("fileListControl.Font")));
			this.helpProvider.SetHelpKeyword(this.fileListControl, resources.GetString("fileListControl.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.fileListControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("fileListControl.HelpNavigator"))));
			this.helpProvider.SetHelpString(this.fileListControl, resources.GetString("fileListControl.HelpString"));
			this.fileListControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fileListControl.ImeMode")));
			this.fileListControl.Location = ((System.Drawing.Point)(resources.GetObject("fileListControl.Location")));
			this.fileListControl.Name = "fileListControl";
			this.fileListControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fileListControl.RightToLeft")));
			this.helpProvider.SetShowHelp(this.fileListControl, ((bool)(resources.GetObject("fileListControl.ShowHelp"))));
			this.fileListControl.Size = ((System.Drawing.Size)(resources.GetObject("fileListControl.Size")));
			this.fileListControl.TabIndex = ((int)(resources.GetObject("fileListControl.TabIndex")));
			this.fileListControl.Visible = ((bool)(resources.GetObject("fileListControl.Visible")));
			// 
			// MainForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.fileListControl);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.toolBar);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MainForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}
		#endregion
	
		#region License Control
		/// <summary>
		/// ライセンスのチェック
		/// </summary>
		public bool CheckLicense()
		{
			// Starts nonzero, meaning no license, and becomes 0 only when both checks below
			// succeed; the final test reads only this flag.
			int sentnel_flag = 1;
			int ret=0;
			
			if(sentnel_flag != 0)
			{
				// The method returns true only when two consecutive Sentnel_HasLicense calls both
				// return 1. Sentnel_ReleaseLicense is called only after the first call has
				// returned 1.
				ret = License.Sentnel_HasLicense(TranslatorLicense.KEY, TranslatorLicense.sC2_SYSVER, TranslatorLicense.sC2_SYSVER_BASE, 0);
				if (ret == 1)
				{
					ret = License.Sentnel_HasLicense(TranslatorLicense.KEY, TranslatorLicense.sC2_SYSVER, TranslatorLicense.sC2_SYSVER_BASE, 0);
					if (ret == 1)
					{
						sentnel_flag = 0;
					}
					
					License.Sentnel_ReleaseLicense();
				}
			}
			
			if(sentnel_flag != 0)
			{
				// When the check fails, the user sees the no-license message and gets false.
				MessageBox.Show(ResourceManager.GetString("string.noLicense"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		#endregion

		#region About Dialog
		/// <summary>
		/// バージョン情報の表示
		/// </summary>
		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			AboutDialog.ShowDialog();
		}
		#endregion

		#region Toolbar, Menu & ListView Event Handlers		
		/// <summary>
		/// Dispatches by comparing e.Button with each button field by reference; a click on any
		/// other button does nothing.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == toolBarButtonAdd)
			{
				// Cancelling the file dialog adds nothing, and the list is not put into update
				// mode.
				if (AddFileDialog.ShowDialog() == DialogResult.OK)
				{
					FileInfo fileInfo;
					
					// Rows are added selected; the list lays them out once at EndUpdate. (Mono's list
					// fails on a selected row added beyond the rows it has laid out.)
					fileListControl.listView.BeginUpdate();
					// A ToMdp row gets a config object constructed from DefaultCnf rather than
					// DefaultCnf itself. In both branches the parameters come from
					// OptionDialog.CopyParameters(DefaultPrm).
					if (TranslatorType == Gui.Translator.TranslatorType.ToMdp)
					{
						for (int i = 0; i < AddFileDialog.FileNames.Length; i++)
						{
							fileInfo = new FileInfo(AddFileDialog.FileNames[i]);
							FileNode node = new FileNode(new Gui.Translator.ToMdp.ToMdpConfig(ToMdpSaveOptionDialog.DefaultCnf),
								OptionDialog.CopyParameters(OptionDialog.DefaultPrm));
							// The input is stored as full path, name and folder. The output folder
							// starts as the input folder, and listView_DoubleClick later rebuilds
							// the output path from that folder.
							node.InputFileName = fileInfo.FullName;
							node.InputFileNameShort = fileInfo.Name;
							node.InputFilePath = fileInfo.DirectoryName;
							node.OutputFilePath = fileInfo.DirectoryName;	
							// The output name is the input path with its extension removed plus
							// the extension for the default save type. For example,
							// C:\work\part.stp with SaveType Mdz gives C:\work\part.mdz and log
							// C:\work\part.log. A name with no extension has nothing removed.
							node.OutputFileNameShort = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							node.OutputFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							string ext= GetFileExtensionFromSaveType(ToMdpSaveOptionDialog.DefaultCnf.SaveType);
							node.OutputFileName += ext;
							node.OutputFileNameShort += ext;
							// The log sits beside the input file and shares its name without the
							// extension.
							node.LogFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							node.LogFileName += ".log";
							FileNodeListViewItem fileItem = new FileNodeListViewItem(node);
							fileItem.Selected = true;
							fileListControl.listView.Items.Add(fileItem);
						}
					}
					else if (TranslatorType == Gui.Translator.TranslatorType.FromMdp)
					{
						// Same construction as the ToMdp branch, except that the config comes from
						// the FromMdp dialog and the extension comes from the
						// FromMdpConfig.Extensions table.
						for (int i = 0; i < AddFileDialog.FileNames.Length; i++)
						{
							fileInfo = new FileInfo(AddFileDialog.FileNames[i]);
							FileNode node = new FileNode(FromMdpSaveOptionDialog.CopyParameters(FromMdpSaveOptionDialog.DefaultCnf), 
								OptionDialog.CopyParameters(OptionDialog.DefaultPrm));
							node.InputFileName = fileInfo.FullName;
							node.InputFileNameShort = fileInfo.Name;
							node.InputFilePath = fileInfo.DirectoryName;
							node.OutputFilePath = fileInfo.DirectoryName;
							node.OutputFileNameShort = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							node.OutputFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							// The output extension is looked up in FromMdpConfig.Extensions using
							// the index held in the default config.
							node.OutputFileName += Gui.Translator.FromMdp.FromMdpConfig.Extensions[FromMdpSaveOptionDialog.DefaultCnf.Extension];
							node.OutputFileNameShort += Gui.Translator.FromMdp.FromMdpConfig.Extensions[FromMdpSaveOptionDialog.DefaultCnf.Extension];
							node.LogFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
							node.LogFileName += ".log";
							FileNodeListViewItem fileItem = new FileNodeListViewItem(node);
							fileItem.Selected = true;
							fileListControl.listView.Items.Add(fileItem);
						}
					}
					fileListControl.listView.EndUpdate();
				}
			}
			else if (e.Button == toolBarButtonRemove)
			{
				// The full scan is repeated once for each selected item. A removal shifts later
				// items down, so the next item can be skipped in that pass. Each pass removes at
				// least one remaining selected item, so after countSelected passes none are left.
				int countSelected = fileListControl.listView.SelectedIndices.Count;
				for (int n = 0; n < countSelected; n++)
				{
					// Example with rows A, B, C where A and B are selected: in pass one, i=0
					// removes A, the list becomes B, C, and i=1 lands on C, so B is skipped. Pass
					// two then removes B. countSelected is 2, so the passes match.
					for (int i = 0; i < fileListControl.listView.Items.Count; i++)
					{
						FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.Items[i];
						if (fileItem.Selected)
						{
							fileListControl.listView.Items.Remove(fileItem);			
						}
					}
				}
			}
			else if(e.Button == toolBarButtonDelete)
			{
				// Clears the rows and the log text together. This button is disabled while a run
				// is in progress.
				fileListControl.listView.Items.Clear();
				fileListControl.richTextBox.Clear();
			}
			else if (e.Button == toolBarButtonGo)
			{
				// Go does nothing on an empty list. The menu command makes the same check.
				if (fileListControl.listView.Items.Count == 0)
				{
					return;
				}
				Convert();
			}
			else if (e.Button == toolBarButtonView)
			{				
				DisplayLog();
			}
			else if (e.Button == toolBarButtonStop)
			{
				// Routed through the menu handler so the toolbar and menu Stop commands share the
				// cnvThread check and the abort notice.
				this.menuItemStopConversion_Click(this, new System.EventArgs());
			}
		}

		private void listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the right button opens the menu. e.X and e.Y are relative to the list view, and
			// the menu is positioned relative to fileListControl.
			if (e.Button == MouseButtons.Right)
			{
				// Without a selection no menu appears.
				if (fileListControl.IsFileSelected)
				{
					fileListContextMenu.Show(fileListControl, new System.Drawing.Point(e.X, e.Y));
				}
			}
		}

		/// <summary>
		/// The selected rows are collected in selection order and handed to the dialog. On OK each
		/// selected row takes the FileNode from the matching entry and its columns are rebuilt;
		/// Cancel leaves every row as it was.
		/// </summary>
		private void menuItemOutputSettings_Click(object sender, System.EventArgs e)
		{
			if (fileListControl.IsFileSelected)
			{
				if (TranslatorType == Gui.Translator.TranslatorType.ToMdp)
				{
					// The list holds the selected ListView items themselves.
					ArrayList files = new ArrayList();
					for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
					{
						files.Add(fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]]);
					}
					// FillParameters receives the selection before the dialog is shown.
					toMdpSaveOptionDialog.FillParameters(files);
					if (toMdpSaveOptionDialog.ShowDialog() == DialogResult.OK)
					{
						for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
						{
							// files[i] is paired with SelectedIndices[i] by position, so the
							// selection must be the same after the dialog as it was when files was
							// built. The sub-items are rebuilt in column order: output name at
							// index 1, status at index 2. listView_DoubleClick writes SubItems[1]
							// directly.
							FileNodeListViewItem vals = (FileNodeListViewItem) files[i];
							FileNodeListViewItem vali = (FileNodeListViewItem) fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]];
							vali.FileNode = vals.FileNode;
							// Clearing SubItems also empties the item's own text, which is why
							// Text is set again before the two columns are added back.
							vali.SubItems.Clear();
							vali.Text = vali.FileNode.InputFileNameShort;
							vali.SubItems.Add(vali.FileNode.OutputFileNameShort);
							vali.SubItems.Add(vali.FileNode.ConversionStatus.ToString());
							vali.ChangeConversionStatus(vali.FileNode.ConversionStatus);
						}
					}
				}
				else if (TranslatorType == Gui.Translator.TranslatorType.FromMdp)
				{
					// Same collect, edit and rebuild sequence as the ToMdp branch, using the
					// FromMdp dialog.
					ArrayList files = new ArrayList();
					for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
					{
						files.Add(fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]]);
					}
					fromMdpSaveOptionDialog.FillParameters(files);
					if (fromMdpSaveOptionDialog.ShowDialog() == DialogResult.OK)
					{
						for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
						{
							FileNodeListViewItem vals = (FileNodeListViewItem) files[i];
							FileNodeListViewItem vali = (FileNodeListViewItem) fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]];
							vali.FileNode = vals.FileNode;
							vali.SubItems.Clear();
							vali.Text = vali.FileNode.InputFileNameShort;
							vali.SubItems.Add(vali.FileNode.OutputFileNameShort);
							vali.SubItems.Add(vali.FileNode.ConversionStatus.ToString());
							vali.ChangeConversionStatus(vali.FileNode.ConversionStatus);
						}
					}
				}
			}
			else
			{
				// Shown when the command is used with no row selected, whether it came from the
				// context menu or from the options menu.
				MessageBox.Show(ResourceManager.GetString("string.fileNotSelected"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	

		/// <summary>
		/// Turns off the Add, Remove, Delete, Go and View buttons, the run command, the options
		/// menu and dropping, and turns on both stop commands. EnableButtonsAfterConversion sets
		/// each of these ten controls back.
		/// </summary>
		private void DisableButtonsBeforeConversion()
		{
			toolBarButtonAdd.Enabled = false;
			toolBarButtonDelete.Enabled = false;
			toolBarButtonGo.Enabled = false;
			toolBarButtonRemove.Enabled = false;
			toolBarButtonView.Enabled = false;
			toolBarButtonStop.Enabled = true;
			menuItemStopConversion.Enabled = true;
			menuItemExecuteConversion.Enabled = false;
			// Dropping is turned off while a run is in progress, so the list cannot grow while the
			// thread works from vFiles.
			fileListControl.AllowDrop = false;
			// Keeps the per-row option dialogs from being opened through the main menu during a
			// run.
			menuItemOption.Enabled = false;
		}

		private void EnableButtonsAfterConversion()
		{
			toolBarButtonAdd.Enabled = true;
			toolBarButtonDelete.Enabled = true;
			toolBarButtonGo.Enabled = true;
			toolBarButtonRemove.Enabled = true;
			toolBarButtonView.Enabled = true;
			toolBarButtonStop.Enabled = false;	
			menuItemStopConversion.Enabled = false;
			menuItemExecuteConversion.Enabled = true;
			fileListControl.AllowDrop = true;
			menuItemOption.Enabled = true;
		}

		/// <summary>
		/// Returns true when conversion may go ahead and false when the user cancels the overwrite
		/// dialog. The dialog appears only if at least one pending output file already exists. With
		/// no such file the method returns true at once.
		/// </summary>
		private bool OverwriteExistingFiles()
		{
			ArrayList vOutputFiles = new ArrayList();
			
			for (int i = 0; i < fileListControl.listView.Items.Count; i++)
			{
				FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.Items[i];
				// Only items still marked NotYetConverted are checked for existing output.
				if (fileItem.FileNode.ConversionStatus == EConversionStatus.NotYetConverted)
				{
					FileInfo fileOutput = new FileInfo(fileItem.FileNode.OutputFileName);
					if (fileOutput.Exists)
					{
						// Full paths are collected, so the dialog lists them and the deletes below
						// act on them.
						vOutputFiles.Add(fileOutput.FullName);
					}
				}
			}

			if (vOutputFiles.Count > 0)
			{
				// The list box is filled before the dialog is shown, so the dialog opens with this
				// run's files.
				existingFilesForm.FillListBox(vOutputFiles);
				if (existingFilesForm.ShowDialog() == DialogResult.OK)
				{
					// Every listed file is deleted after OK; the user cannot keep some of them.
					for (int i = 0; i < vOutputFiles.Count; i++)
					{
						try
						{
							// Delete failures are swallowed. The existence check below reports
							// every file that is still there, whatever stopped the delete. The
							// method still returns true, so conversion goes ahead.
							System.IO.File.Delete((string)vOutputFiles[i]);
						}
						catch
						{
						}
						if (System.IO.File.Exists((string)vOutputFiles[i]))
						{
							MessageBox.Show(ResourceManager.GetString("string.fileReadOnly") 
								+ "\r\n" + (string)vOutputFiles[i] + "\r\n" + 
								ResourceManager.GetString("string.fileReadOnly1"), 
								this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		private void Convert()
		{
			// Buttons are disabled first. Every early return below re-enables them. When a thread
			// is started, they are re-enabled only from the completion or abort callbacks.
			DisableButtonsBeforeConversion();
			
			// Receives every row, whatever its conversion status. The thread works from this list,
			// not from the ListView.
			ArrayList vFiles = new ArrayList();

			// 入出力が同じ名前のファイルにならないかチェック
			// なる場合は入出力が同じ名前になっている項目を選択状態にして処理を終える。
			List<int> lstOutputSameInput = new List<int>();
			// The clash check covers every row and finishes before any output is deleted or
			// written.
			for (int i = 0; i < fileListControl.listView.Items.Count; i++)
			{
				FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.Items[i];
				// Paths are compared as plain strings, so only an exact match of the two names
				// counts as the same file.
				if (fileItem.FileNode.OutputFileName == fileItem.FileNode.InputFileName)
				{
					lstOutputSameInput.Add(i);
				}
			}
			if (lstOutputSameInput.Count > 0)
			{
				// Offending rows end up selected and focused, and every other row is deselected,
				// so the user sees exactly which items clash.
				for (int i = 0; i < fileListControl.listView.Items.Count; i++)
				{
					if (lstOutputSameInput.Contains(i))
					{
						fileListControl.listView.Items[i].Selected = true;
						fileListControl.listView.Items[i].Focused = true;
					}
					else
					{
						fileListControl.listView.Items[i].Selected = false;
					}
				}
				MessageBox.Show(ResourceManager.GetString("string.InOutSameName"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				EnableButtonsAfterConversion();
				return;
			}

			// A false return means the user declined to overwrite, and nothing is converted.
			if (OverwriteExistingFiles())
			{
				// Rows that are already converted are included as well; OverwriteExistingFiles
				// only looked at NotYetConverted rows.
				for (int i = 0; i < fileListControl.listView.Items.Count; i++)
				{
					FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.Items[i];					
					vFiles.Add(fileItem);			
				}

				if (vFiles.Count > 0)
				{
					fileListControl.richTextBox.Focus();
					// Focus has to move to the log box before this call, so that the handle stored
					// in pTB is the log box's. Every later line of engine output and the abort
					// notice is written to this handle.
					pTB = InvokeDll.GetFocus();

					// The thread receives the rows, the engine file name and three callbacks: one
					// for completion, one for abort and one for each line of engine output. The
					// form itself is passed as the last argument.
					cnvThread = new ConversionThread( vFiles, TranslatorFileName, new ConversionComplete(CnvCompleteCallback), 
						new ConversionAborted(CnvAbortedCallback), 
						new ProcessOutput(TranslatorOutputCallback), this);
					cnvThread.StartConversionThread();
				}
			}
			else
			{
				EnableButtonsAfterConversion();
			}
		}

		private void CnvCompleteCallback()
		{
			// Callbacks raised through ConversionThread reach the controls only by way of Invoke.
			// cnvThread is cleared after stopping, so the Stop command does nothing once a run has
			// completed.
			Invoke(new EnableButtons(EnableButtonsAfterConversion));
			cnvThread.StopConversionThread();
			cnvThread = null;
		}

		private void CnvAbortedCallback()
		{
			// This path re-enables the controls and returns focus to the log box on the UI thread,
			// but it leaves cnvThread set.
			Invoke(new EnableButtons(EnableButtonsAfterConversion));
			Invoke(new FocusDelegate(fileListControl.richTextBox.Focus));
		}

		/// <summary>
		/// Invoke runs simpleDisplay.Show on the thread that owns the form's handle and blocks the
		/// caller until it returns.
		/// </summary>
		public void ShowProgressBarCallback()
		{
			Invoke(new ShowProgressBar(simpleDisplay.Show));
		}

		public void HideProgressBarCallback()
		{
			// The ShowProgressBar delegate type works here because it has the same parameterless
			// void signature as HideProgressBar.
			Invoke(new ShowProgressBar(simpleDisplay.Hide));
		}
		
		private void TranslatorOutputCallback(string txt)
		{
			// EM_REPLACESEL replaces the current selection, so the text goes in at the caret
			// rather than always at the end. Unlike the other callbacks this one does not go
			// through Invoke; the message goes straight to the handle captured in Convert.
			InvokeDll.SendMessageString(pTB, InvokeDll.EM_REPLACESEL, 0, txt + "\r\n");
		}
		
		private void menuItemSimpleDisplay_Click(object sender, System.EventArgs e)
		{
			// The check mark and TranslatorCnf are kept equal, and SaveSettings writes
			// TranslatorCnf to disk.
			menuItemSimpleDisplay.Checked = !menuItemSimpleDisplay.Checked;
			
			TranslatorCnf.SimpleWin = menuItemSimpleDisplay.Checked;
		}

		/// <summary>
		/// Same toggle pattern as the simple-display item, kept in step with TranslatorCnf.Message.
		/// </summary>
		private void menuItemMessageDisplay_Click(object sender, System.EventArgs e)
		{
			menuItemMessageDisplay.Checked = !menuItemMessageDisplay.Checked;

			TranslatorCnf.Message = menuItemMessageDisplay.Checked;
		}

		/// <summary>
		/// Same toggle pattern, kept in step with TranslatorCnf.LogFile; the item starts checked.
		/// </summary>
		private void menuItemGenerateLog_Click(object sender, System.EventArgs e)
		{
			menuItemGenerateLog.Checked = !menuItemGenerateLog.Checked;

			TranslatorCnf.LogFile = menuItemGenerateLog.Checked;
		}

		/// <summary>
		/// Only file drops are offered Copy; any other data gets None, so the drop is refused.
		/// Extension filtering happens later, in listView_DragDrop.
		/// </summary>
		private void listView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// 変換対象の拡張子リストを保持
		/// </summary>
		/// <returns></returns>
		private List<string> GetTargetExtensionList()
		{
			//一度取得済みの場合はそのまま使う
			if(lsstrTargetExsts.Count == 0)
			{
				// The filter has the form "description|pattern|description|pattern", so only
				// odd-indexed fields hold patterns, and a field may list several patterns
				// separated by ';'. For example "Models|*.stp;*.igs|All|*.*" yields "*.stp",
				// "*.igs" and "*.*". An empty filter, or one with no '|', leaves the list empty.
				// Then it is rebuilt on every call and no dropped file passes.
				string strFilter = AddFileDialog.Filter;
				if(strFilter != "")
				{
					//ofd.Filterから取り出す
					string[] v1 = strFilter.Split('|');
					if(v1.Length > 1)
					{
						for(int i=0;i<v1.Length;i++)
						{
							//奇数番目がパターンなので対象とする
							if(i % 2 != 0)
							{
								//;で区切られた文字を取り出し対象に登録する
								foreach(string p in v1[i].Split(';'))
								{
									// Trimming lets a filter such as "*.stp; *.igs" give "*.igs"
									// with no leading space. Lower-casing the pattern here pairs
									// with the lower-cased file name in CheckFileNameFileter.
									string strExt = p.Trim();
									//リストに登録する
									lsstrTargetExsts.Add(strExt.ToLower());
								}
							}
						}
					}
				}
			}
			// Returns the cached field itself, so callers share one list.
			return lsstrTargetExsts;
		}

		/// <summary>
		/// ファイルフィルタとの一致チェック
		/// </summary>
		/// <param name="istrFileName"></param>
		/// <returns></returns>
		private bool CheckFileNameFileter(string istrFileName)
		{
			// Stays false when no pattern matches, including when the pattern list is empty.
			bool bResult = false;
			List<string> lsstrTargetExts = GetTargetExtensionList();
			//ファイルフィルタと比較する
			foreach(string style in lsstrTargetExts)
			{
				// A filter pattern becomes a regex. Regex.Escape makes everything literal, then
				// each escaped '*' turns back into ".*". The pattern is anchored with "$" unless
				// it ends in '*', and it is never anchored at the start. For example "*.stp" gives
				// ".*\.stp$", which matches "part.stp". Both sides are lower-cased, so the match
				// ignores case.
				string strTmp = Regex.Escape(style);
				strTmp = strTmp.Replace("\\*", ".*");

				// A pattern ending in '*' is left open: "*.*" becomes ".*\..*", which matches any
				// name containing a dot.
				if(style.Substring(style.Length - 1, 1) != "*")
				{
					strTmp += "$";
				}
				//正規表現を作成する
				Regex regExp = new Regex(strTmp);
				//一致判定
				if(regExp.IsMatch(istrFileName.ToLower()))
				{
					bResult = true;
					break;
				}
			}
			return bResult;
		}

		private void listView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Move is accepted as well, although DragEnter only ever offers Copy.
			if ((e.Effect == DragDropEffects.Copy) || (e.Effect == DragDropEffects.Move))
			{
				// FileDrop data is an array of full paths, one for each dropped item.
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);				

				FileInfo fileInfo;
				//対象外のファイルを保持する
				List<string> lsstrNotTranslated = new List<string>();

				// Laid out once at EndUpdate, as the Add button's rows are.
				fileListControl.listView.BeginUpdate();
				if (TranslatorType == Gui.Translator.TranslatorType.ToMdp)
				{
					for (int i = 0; i < files.Length; i++)
					{
						fileInfo = new FileInfo(files[i]);
						// Rejected files are skipped and then reported together in one message
						// after the accepted ones have been added.
						if(CheckFileNameFileter(fileInfo.Name) == false)
						{
							//対象外のファイル
							lsstrNotTranslated.Add(files[i]);
							continue;
						}

						// Built the same way as a row added with the Add button: the config is
						// constructed from DefaultCnf and the parameters are copied from
						// DefaultPrm.
						FileNode node = new FileNode(new Gui.Translator.ToMdp.ToMdpConfig(ToMdpSaveOptionDialog.DefaultCnf),
							OptionDialog.CopyParameters(OptionDialog.DefaultPrm));
						node.InputFileName = fileInfo.FullName;
						node.InputFileNameShort = fileInfo.Name;
						node.InputFilePath = fileInfo.DirectoryName;
						node.OutputFilePath = fileInfo.DirectoryName;
						node.OutputFileNameShort = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						node.OutputFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						// Here the log name is derived before the extension is appended. The log
						// still follows the input name, so the result matches the Add-button path.
						node.LogFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						node.LogFileName += ".log";
						string ext = GetFileExtensionFromSaveType(ToMdpSaveOptionDialog.DefaultCnf.SaveType);
						node.OutputFileName += ext;
						node.OutputFileNameShort += ext;
						FileNodeListViewItem fileItem = new FileNodeListViewItem(node);
						fileItem.Selected = true;
						fileListControl.listView.Items.Add(fileItem);
					}
				}
				else if (TranslatorType == Gui.Translator.TranslatorType.FromMdp)
				{
					for (int i = 0; i < files.Length; i++)
					{
						fileInfo = new FileInfo(files[i]);
						// The same extension filter applies to FromMdp drops.
						if(CheckFileNameFileter(fileInfo.Name) == false)
						{
							//対象外のファイル
							lsstrNotTranslated.Add(files[i]);
							continue;
						}

						FileNode node = new FileNode(FromMdpSaveOptionDialog.CopyParameters(FromMdpSaveOptionDialog.DefaultCnf), 
							OptionDialog.CopyParameters(OptionDialog.DefaultPrm));
						node.InputFileName = fileInfo.FullName;
						node.InputFileNameShort = fileInfo.Name;
						node.InputFilePath = fileInfo.DirectoryName;
						node.OutputFilePath = fileInfo.DirectoryName;
						node.OutputFileNameShort = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						node.OutputFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						node.LogFileName = fileInfo.FullName.Remove(fileInfo.FullName.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);
						node.LogFileName += ".log";
						// The extension comes from the FromMdpConfig.Extensions entry at
						// DefaultCnf.Extension, as on the Add path.
						node.OutputFileName += Gui.Translator.FromMdp.FromMdpConfig.Extensions[FromMdpSaveOptionDialog.DefaultCnf.Extension];
						node.OutputFileNameShort += Gui.Translator.FromMdp.FromMdpConfig.Extensions[FromMdpSaveOptionDialog.DefaultCnf.Extension];
						FileNodeListViewItem fileItem = new FileNodeListViewItem(node);
						fileItem.Selected = true;
						fileListControl.listView.Items.Add(fileItem);
					}
				}
				fileListControl.listView.EndUpdate();
	
				// The message is the localized header line followed by one rejected path per line;
				// accepted files are already in the list by then.
				if(lsstrNotTranslated.Count > 0)
				{
					//対象形式でないファイルの一覧を表示
					string strMessage = ResourceManager.GetString("string.IncorrectFileType") + "\r\n";
					for(int i = 0; i < lsstrNotTranslated.Count; i++)
					{
						strMessage += lsstrNotTranslated[i] + "\r\n";
					}
					MessageBox.Show(strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// TranslatorCnf must not be null here. LoadSettings assigns null when the stored entry is
		/// missing or of another type.
		/// </summary>
		public void SetTranslatorConfiguration()
		{
			// This sets the three menu check marks from TranslatorCnf, the reverse of the click
			// handlers.
			if (TranslatorCnf.LogFile)
			{
				menuItemGenerateLog.Checked = true;
			}
			else
			{
				menuItemGenerateLog.Checked = false;
			}

			if (TranslatorCnf.Message)
			{
				menuItemMessageDisplay.Checked = true;
			}
			else
			{
				menuItemMessageDisplay.Checked = false;
			}

			if (TranslatorCnf.SimpleWin)
			{
				menuItemSimpleDisplay.Checked = true;
			}
			else
			{
				menuItemSimpleDisplay.Checked = false;
			}
		}

		/// <summary>
		/// Writes TranslatorCnf, the DefaultCnf for the current type, DefaultPrm and the preset
		/// list into one Hashtable. Errors opening or writing the file are not caught here and
		/// reach the caller.
		/// </summary>
		public void SaveSettings()
		{
			Hashtable t = new Hashtable();
			t.Add("TranslatorCnf", TranslatorCnf);
			if (TranslatorType == Gui.Translator.TranslatorType.ToMdp)
			{
				t.Add ("DefaultCnf", ToMdpSaveOptionDialog.DefaultCnf);
			}
			else if (TranslatorType == Gui.Translator.TranslatorType.FromMdp)
			{
				t.Add ("DefaultCnf", FromMdpSaveOptionDialog.DefaultCnf);
			}
			// DefaultPrm and the presets are stored whatever the translator type.
			t.Add("DefaultPrm", OptionDialog.DefaultPrm);
			t.Add("Presets", OptionDialog.PresetOptionsList);

			BinaryFormatter formatter = new BinaryFormatter();
			// FileMode.Create truncates any existing file. The keys written here must match those
			// read in LoadSettings. Only the DefaultCnf for the current TranslatorType is stored.
			FileStream fileStream = new FileStream(Application.StartupPath+"\\"+TranslatorGuiFileName+".cfg", 
				FileMode.Create, FileAccess.Write, FileShare.None);
			// BinaryFormatter throws when any stored object's type is not serializable.
			formatter.Serialize(fileStream, t);
			fileStream.Close();
		}

		public bool LoadSettings()
		{
			Hashtable t = null;
			FileStream fileStream = null;

			try
			{
				fileStream = new FileStream(Application.StartupPath+"\\"+TranslatorGuiFileName+".cfg", 
					FileMode.Open, FileAccess.Read, FileShare.Read);
				BinaryFormatter formatter = new BinaryFormatter();
				// A file whose root object is not a Hashtable causes an InvalidCastException here,
				// which the catch below turns into false.
				t = (Hashtable)formatter.Deserialize(fileStream);
				// The stream is closed before any field is assigned.
				fileStream.Close();

				// A missing key gives null from the Hashtable rather than an exception. "as" also
				// gives null when the stored type differs, for example a DefaultCnf saved under
				// the other translator type.
				TranslatorCnf = t["TranslatorCnf"] as Gui.Translator.Config;

				if (TranslatorType == Gui.Translator.TranslatorType.ToMdp)
				{
					// Only the dialog matching the current type is updated; the other dialog's
					// DefaultCnf is left as it was.
					ToMdpSaveOptionDialog.DefaultCnf = t["DefaultCnf"] as Gui.Translator.ToMdp.ToMdpConfig;
				}
				else if (TranslatorType == Gui.Translator.TranslatorType.FromMdp)
				{
					FromMdpSaveOptionDialog.DefaultCnf = t["DefaultCnf"] as Gui.Translator.FromMdp.FromMdpConfig;
				}

				OptionDialog.DefaultPrm = t["DefaultPrm"] as Gui.Translator.Parameter;
				// A true return means the file was read; individual entries may still have come
				// back null.
				OptionDialog.PresetOptionsList = t["Presets"] as ArrayList;

				return true;
			}
			catch
			{
				// Any failure to open or deserialize the file leaves the current settings as they
				// are and returns false.
				if (fileStream != null)
					fileStream.Close();
				return false;
			}
		}

		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
			// Each help request starts a separate process through the shell.
			Process process = new Process();
			process.StartInfo.UseShellExecute = true;
			// Shell execution opens the help file with its associated program. The path is not
			// quoted: Mono takes quotes as part of the name, and a folder with spaces needs none.
			process.StartInfo.FileName = Application.StartupPath + "/" + HelpFileName;
			process.Start();
			// Disposing the Process object releases only this handle to the process; the program
			// that was started keeps running.
			process.Dispose();
		}
		
		private void menuItemExecuteConversion_Click(object sender, System.EventArgs e)
		{
			// Does nothing when the list is empty, matching the Go button.
			if (fileListControl.listView.Items.Count > 0)
			{
				Convert();
			}
		}

		private void menuItemStopConversion_Click(object sender, System.EventArgs e)
		{
			// A null cnvThread means no run has started or the last one completed, and then Stop
			// does nothing.
			if (cnvThread != null)
			{
				cnvThread.StopConversionThread();

				// The abort notice is written to the same log-box handle as engine output.
				InvokeDll.SendMessageString(pTB, InvokeDll.EM_REPLACESEL, 0, ResourceManager.GetString("string.conversionAborted") + "\r\n");
			}
		}

		private void menuItemDisplayLog_Click(object sender, System.EventArgs e)
		{
			DisplayLog();
		}
		
		private void DisplayLog()
		{
			// Each selected row is handled in selection order; with nothing selected the user gets
			// the not-selected message instead.
			if (fileListControl.IsFileSelected)
			{
				for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
				{
					FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]];
					
					// Selected items whose log file does not exist are skipped silently. Each
					// existing log opens in its own WordPad process.
					if (System.IO.File.Exists(fileItem.FileNode.LogFileName))
					{
						Process process = new Process();
						process.StartInfo.UseShellExecute = true;
						// The shell finds wordpad.exe by name. The log path is quoted so a path
						// with spaces reaches WordPad as a single argument.
						process.StartInfo.FileName = "wordpad.exe";
						process.StartInfo.Arguments = "\"" + fileItem.FileNode.LogFileName + "\"";
						process.Start();
					}
				}
			}
			else
			{
				MessageBox.Show(ResourceManager.GetString("string.fileNotSelected"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void listView_DoubleClick(object sender, System.EventArgs e)
		{
			// Renaming works only when exactly one row is selected; a double click on a multi-row
			// selection is ignored.
			if (fileListControl.listView.SelectedIndices.Count == 1)
			{
				// MousePosition is in screen coordinates, so the edit box opens at the cursor.
				int x = System.Windows.Forms.Control.MousePosition.X; 
				int y = System.Windows.Forms.Control.MousePosition.Y; 

				FileNodeListViewItem fileItem = (FileNodeListViewItem)fileListControl.listView.SelectedItems[0];
				EditBoxForm ebx = new EditBoxForm();
				FileInfo f = new FileInfo(fileItem.FileNode.OutputFileName);
				// The edit box starts with the current output name without its extension:
				// C:\work\part.mdz shows "part".
				ebx.EditedText = f.Name.Remove(f.Name.Length - f.Extension.Length, f.Extension.Length);
				ebx.Location = new Point(x, y);
				ebx.ShowDialog(this);

				// The result of ShowDialog is not checked, so EditedText is applied however the
				// box is closed.
				string editedName = ebx.EditedText;
				// The old output extension is kept, and the path and log name are rebuilt from
				// OutputFilePath. For example, with C:\work, "bracket" and .mdz the output becomes
				// C:\work\bracket.mdz and the log C:\work\bracket.log.
				fileItem.FileNode.OutputFileNameShort = editedName + f.Extension;
				// The new path joins OutputFilePath and the new short name with a backslash, so
				// the output stays in the folder recorded when the row was created.
				fileItem.FileNode.OutputFileName = fileItem.FileNode.OutputFilePath + 
					"\\" + fileItem.FileNode.OutputFileNameShort;
				f = new FileInfo(fileItem.FileNode.OutputFileName);
				fileItem.FileNode.LogFileName = f.FullName.Remove(f.FullName.Length - f.Extension.Length, f.Extension.Length);
				fileItem.FileNode.LogFileName += ".log";

				fileListControl.listView.SelectedItems[0].SubItems[1].Text = fileItem.FileNode.OutputFileNameShort;
				
			}
		}

		/// <summary>
		/// Each selected row's PrmData goes to the dialog in one array. On OK every selected row's
		/// PrmData is replaced by SetParametersValues("0", prm), called with that row's old
		/// parameters; on Cancel nothing changes.
		/// </summary>
		private void menuItemConversion_Click(object sender, System.EventArgs e)
		{
			if (fileListControl.IsFileSelected)
			{
				Gui.Translator.Parameter[] prms = new Gui.Translator.Parameter[fileListControl.listView.SelectedIndices.Count];
				for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
				{
					prms[i] = ((FileNodeListViewItem) fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]]).FileNode.PrmData;
				}
				OptionDialog.SetOptionsValues(prms);
				
				if (OptionDialog.ShowDialog() == DialogResult.OK)
				{
					for (int i = 0; i < fileListControl.listView.SelectedIndices.Count; i++)
					{
						// The old parameters are read again here, after the dialog has closed, and
						// passed in as the starting value.
						Gui.Translator.Parameter prm = ((FileNodeListViewItem) fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]]).FileNode.PrmData;
						((FileNodeListViewItem) fileListControl.listView.Items[fileListControl.listView.SelectedIndices[i]]).FileNode.PrmData = OptionDialog.SetParametersValues("0", prm);
					}
				}
			}
			else
			{
				MessageBox.Show(ResourceManager.GetString("string.fileNotSelected"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItemOutput_Click(object sender, System.EventArgs e)
		{
			// This reuses the context-menu handler, which ignores its arguments, so passing null
			// is harmless.
			this.menuItemOutputSettings_Click(this, null);
		}
		#endregion

		#region Utils
		private string GetFileExtensionFromSaveType(Gui.Translator.ToMdp.ESaveType eSaveType)
		{
			// Any save type other than Mdz, Sat or Sab falls back to ".mdp".
			string vstrRet = ".mdp";

			// Example: ESaveType.Sat gives ".sat", while any value without a case of its own keeps
			// ".mdp".
			switch(eSaveType)
			{
				case Gui.Translator.ToMdp.ESaveType.Mdz:
				{
					vstrRet = ".mdz";
					break;
				}
				case Gui.Translator.ToMdp.ESaveType.Sat:
				{
					vstrRet = ".sat";
					break;
				}
				case Gui.Translator.ToMdp.ESaveType.Sab:
				{
					vstrRet = ".sab";
					break;
				}
				default:
				{
					break;
				}
			}

			return vstrRet;
		}
		#endregion
	}
}
