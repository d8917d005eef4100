/*
 * Option dialog that moves per-file conversion settings between Parameter objects and one tab of
 * check boxes and solid-entity radio buttons. SetOptionsValues runs one state setter per option
 * over every opened file. Each setter shows a checked or unchecked box only when all files agree,
 * and an indeterminate box when they disagree. SetParametersValues goes the other way: it writes
 * each box back as "True" or "False" and skips indeterminate boxes, so a mixed setting keeps each
 * file's own value. Two CheckedChanged handlers tie whether the ToSpaceEBlankEntity box is enabled
 * to the BlankedEntities and InvisibleLayers boxes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Gui;
using Gui.Translator;

namespace UG2MDP
{
	/// <summary>
	/// UG2MDPOptionDialogクラスの概要の説明です。
	/// </summary>
	public class UG2MDPOptionDialog : OptionDialog
	{
		/// <summary>
		/// The only tab page this dialog adds to the inherited tab control; it holds every option
		/// control declared below.
		/// </summary>
		private TabPage tabPageWayOfConversion;
		private CheckBox checkBoxSplitCyclicSurface;
		private CheckBox checkBoxConvertSpaceEPolyline;
		private CheckBox checkBoxPartialColorConversion;
		/// <summary>
		/// Holds the two solid-entity radio buttons, so a click on one clears the other; code can
		/// still clear both, which SetSolidEntitiesState does to show that files disagree.
		/// </summary>
		private GroupBox groupBoxSolidEntities;
		private RadioButton radioButtonFaceEntities;
		private RadioButton radioButtonBodyEntities;
		private CheckBox checkBoxBlankedEntities;
		private CheckBox checkBoxInvisibleLayers;
		/// <summary>
		/// Enabled only while BlankedEntities or InvisibleLayers is checked, through the two
		/// CheckedChanged handlers at the end of the class; while disabled, its state is still
		/// written out by SetParametersValues.
		/// </summary>
		private CheckBox checkBoxToSpaceEBlankEntity;
		private CheckBox checkBoxResurface;
		private CheckBox checkBoxConvertIndependentCurves;
		private CheckBox checkBoxValidationAfterConversion;

		private System.ComponentModel.IContainer components;
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Builds the tab page and attaches it to the tabControl inherited from OptionDialog, along
		/// with the panels and buttons that are not declared in this class.
		/// </summary>
		public UG2MDPOptionDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(
				typeof(UG2MDPOptionDialog));
			this.tabPageWayOfConversion = new System.Windows.Forms.TabPage();
			this.checkBoxValidationAfterConversion = new System.Windows.Forms.CheckBox();
			this.checkBoxConvertIndependentCurves = new System.Windows.Forms.CheckBox();
			this.checkBoxResurface = new System.Windows.Forms.CheckBox();
			this.checkBoxToSpaceEBlankEntity = new System.Windows.Forms.CheckBox();
			this.checkBoxSplitCyclicSurface = new System.Windows.Forms.CheckBox();
			this.checkBoxConvertSpaceEPolyline = new System.Windows.Forms.CheckBox();
			this.checkBoxPartialColorConversion = new System.Windows.Forms.CheckBox();
			this.checkBoxBlankedEntities = new System.Windows.Forms.CheckBox();
			this.checkBoxInvisibleLayers = new System.Windows.Forms.CheckBox();
			this.groupBoxSolidEntities = new System.Windows.Forms.GroupBox();
			this.radioButtonFaceEntities = new System.Windows.Forms.RadioButton();
			this.radioButtonBodyEntities = new System.Windows.Forms.RadioButton();
			this.panelButtons.SuspendLayout();
			this.panelTabControl.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageWayOfConversion.SuspendLayout();
			this.groupBoxSolidEntities.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSetDefault
			// 
			resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			// 
			// buttonDefault
			// 
			resources.ApplyResources(this.buttonDefault, "buttonDefault");
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			// 
			// buttonSave
			// 
			resources.ApplyResources(this.buttonSave, "buttonSave");
			// 
			// panelButtons
			// 
			resources.ApplyResources(this.panelButtons, "panelButtons");
			// 
			// panelTabControl
			// 
			resources.ApplyResources(this.panelTabControl, "panelTabControl");
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageWayOfConversion);
			resources.ApplyResources(this.tabControl, "tabControl");
			// 
			// buttonPreset
			// 
			resources.ApplyResources(this.buttonPreset, "buttonPreset");
			// 
			// tabPageWayOfConversion
			// 
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxValidationAfterConversion);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxConvertIndependentCurves);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxResurface);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxToSpaceEBlankEntity);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxSplitCyclicSurface);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxConvertSpaceEPolyline);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxPartialColorConversion);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxBlankedEntities);
			this.tabPageWayOfConversion.Controls.Add(this.checkBoxInvisibleLayers);
			this.tabPageWayOfConversion.Controls.Add(this.groupBoxSolidEntities);
			resources.ApplyResources(this.tabPageWayOfConversion, "tabPageWayOfConversion");
			this.tabPageWayOfConversion.Name = "tabPageWayOfConversion";
			// 
			// checkBoxValidationAfterConversion
			// 
			resources.ApplyResources(this.checkBoxValidationAfterConversion, 
				"checkBoxValidationAfterConversion");
			this.checkBoxValidationAfterConversion.Name = "checkBoxValidationAfterConversion";
			// 
			// checkBoxConvertIndependentCurves
			// 
			resources.ApplyResources(this.checkBoxConvertIndependentCurves, 
				"checkBoxConvertIndependentCurves");
			this.checkBoxConvertIndependentCurves.Name = "checkBoxConvertIndependentCurves";
			// 
			// checkBoxResurface
			// 
			resources.ApplyResources(this.checkBoxResurface, "checkBoxResurface");
			this.checkBoxResurface.Name = "checkBoxResurface";
			// 
			// checkBoxToSpaceEBlankEntity
			// 
			resources.ApplyResources(this.checkBoxToSpaceEBlankEntity, 
				"checkBoxToSpaceEBlankEntity");
			this.checkBoxToSpaceEBlankEntity.Name = "checkBoxToSpaceEBlankEntity";
			// 
			// checkBoxSplitCyclicSurface
			// 
			resources.ApplyResources(this.checkBoxSplitCyclicSurface, "checkBoxSplitCyclicSurface");
			this.checkBoxSplitCyclicSurface.Name = "checkBoxSplitCyclicSurface";
			// 
			// checkBoxConvertSpaceEPolyline
			// 
			resources.ApplyResources(this.checkBoxConvertSpaceEPolyline, 
				"checkBoxConvertSpaceEPolyline");
			this.checkBoxConvertSpaceEPolyline.Name = "checkBoxConvertSpaceEPolyline";
			// 
			// checkBoxPartialColorConversion
			// 
			resources.ApplyResources(this.checkBoxPartialColorConversion, 
				"checkBoxPartialColorConversion");
			this.checkBoxPartialColorConversion.Name = "checkBoxPartialColorConversion";
			// 
			// checkBoxBlankedEntities
			// 
			resources.ApplyResources(this.checkBoxBlankedEntities, "checkBoxBlankedEntities");
			this.checkBoxBlankedEntities.Name = "checkBoxBlankedEntities";
			this.checkBoxBlankedEntities.CheckedChanged += 
				new System.EventHandler(this.checkBoxBlankedEntities_CheckedChanged);
			// 
			// checkBoxInvisibleLayers
			// 
			resources.ApplyResources(this.checkBoxInvisibleLayers, "checkBoxInvisibleLayers");
			this.checkBoxInvisibleLayers.Name = "checkBoxInvisibleLayers";
			this.checkBoxInvisibleLayers.CheckedChanged += 
				new System.EventHandler(this.checkBoxInvisibleLayers_CheckedChanged);
			// 
			// groupBoxSolidEntities
			// 
			this.groupBoxSolidEntities.Controls.Add(this.radioButtonFaceEntities);
			this.groupBoxSolidEntities.Controls.Add(this.radioButtonBodyEntities);
			resources.ApplyResources(this.groupBoxSolidEntities, "groupBoxSolidEntities");
			this.groupBoxSolidEntities.Name = "groupBoxSolidEntities";
			this.groupBoxSolidEntities.TabStop = false;
			// 
			// radioButtonFaceEntities
			// 
			resources.ApplyResources(this.radioButtonFaceEntities, "radioButtonFaceEntities");
			this.radioButtonFaceEntities.Name = "radioButtonFaceEntities";
			// 
			// radioButtonBodyEntities
			// 
			resources.ApplyResources(this.radioButtonBodyEntities, "radioButtonBodyEntities");
			this.radioButtonBodyEntities.Name = "radioButtonBodyEntities";
			// 
			// UG2MDPOptionDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UG2MDPOptionDialog";
			this.panelButtons.ResumeLayout(false);
			this.panelTabControl.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageWayOfConversion.ResumeLayout(false);
			this.groupBoxSolidEntities.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Builds or updates the Parameter for one file from the current control states. With no
		/// previous Parameter it creates a fresh one; otherwise it writes into the object passed in
		/// and returns that same reference, so the caller's object changes in place.
		/// </summary>
		public override Parameter SetParametersValues (string name, Parameter oldParameters)
		{
			Parameter parameters = oldParameters;
				
			if (oldParameters == null)
				// 開いたパラメータがファイルから読み込んだ設定がない場合
			{
				parameters = new Parameter(name);

				// Clearing first leaves only the keys added below, whatever the Parameter
				// constructor put in the collection.
				parameters.Parameters.Clear();
				// An indeterminate box means the opened files disagree, so the option gets no key
				// rather than a forced value; Checked.ToString() yields "True" or "False", the
				// exact strings the state setters compare against.
				if (checkBoxPartialColorConversion.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("PartialColorConversion",
						checkBoxPartialColorConversion.Checked.ToString());
				}

				if (checkBoxConvertSpaceEPolyline.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("ConvertSpaceEPolyline", 
						checkBoxConvertSpaceEPolyline.Checked.ToString());
				}

				if (checkBoxSplitCyclicSurface.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("SplitCyclicSurface", 
						checkBoxSplitCyclicSurface.Checked.ToString());
				}

				if (checkBoxInvisibleLayers.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("InvisibleLayers", 
						checkBoxInvisibleLayers.Checked.ToString());
				}

				if (checkBoxResurface.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("Resurface", 
						checkBoxResurface.Checked.ToString());
				}

				if (checkBoxBlankedEntities.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("BlankedEntities", 
						checkBoxBlankedEntities.Checked.ToString());
				}

				if (checkBoxToSpaceEBlankEntity.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("ToSpaceEBlankEntity", 
						checkBoxToSpaceEBlankEntity.Checked.ToString());
				}

				if (checkBoxConvertIndependentCurves.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("ConvertIndependentCurves", 
						checkBoxConvertIndependentCurves.Checked.ToString());
				}

				if (checkBoxValidationAfterConversion.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters.Add("ValidationAfterConversion", 
						checkBoxValidationAfterConversion.Checked.ToString());
				}

				// SolidEntities is stored as an int to match the int casts in
				// SetSolidEntitiesState; when neither button is checked, as after files that
				// disagree, no key is added.
				if (radioButtonBodyEntities.Checked == true)
				{
					parameters.Parameters.Add("SolidEntities", 
						(int)SolidEntitiesType.Bodies);
				}
				else if (radioButtonFaceEntities.Checked == true)
				{
					parameters.Parameters.Add("SolidEntities", 
						(int)SolidEntitiesType.Faces);
				}
			}
			else	// 開いたパラメータがファイルから読み込んだものの場合
			{
				// Assigning through the indexer replaces the file's stored value; an indeterminate
				// box is skipped, so each file keeps its own value for an option the files
				// disagree on.
				if (checkBoxPartialColorConversion.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["PartialColorConversion"] = 
						checkBoxPartialColorConversion.Checked.ToString();
				}

				if (checkBoxConvertSpaceEPolyline.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["ConvertSpaceEPolyline"] = 
						checkBoxConvertSpaceEPolyline.Checked.ToString();
				}

				if (checkBoxSplitCyclicSurface.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["SplitCyclicSurface"] = 
						checkBoxSplitCyclicSurface.Checked.ToString();
				}

				if (checkBoxInvisibleLayers.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["InvisibleLayers"] = 
						checkBoxInvisibleLayers.Checked.ToString();
				}

				if (checkBoxResurface.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["Resurface"] = 
						checkBoxResurface.Checked.ToString();
				}

				if (checkBoxBlankedEntities.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["BlankedEntities"] = 
						checkBoxBlankedEntities.Checked.ToString();
				}

				if (checkBoxToSpaceEBlankEntity.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["ToSpaceEBlankEntity"] = 
						checkBoxToSpaceEBlankEntity.Checked.ToString();
				}

				if (checkBoxConvertIndependentCurves.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["ConvertIndependentCurves"] = 
						checkBoxConvertIndependentCurves.Checked.ToString();
				}

				if (checkBoxValidationAfterConversion.CheckState != CheckState.Indeterminate)
				{
					parameters.Parameters["ValidationAfterConversion"] = 
						checkBoxValidationAfterConversion.Checked.ToString();
				}

				// With neither radio button checked, the file's existing SolidEntities value stays
				// as it was.
				if (radioButtonBodyEntities.Checked == true)
				{
					parameters.Parameters["SolidEntities"] = 
						(int)SolidEntitiesType.Bodies;
				}
				else if (radioButtonFaceEntities.Checked == true)
				{
					parameters.Parameters["SolidEntities"] = 
						(int)SolidEntitiesType.Faces;
				}

			}

			// Either the new object or the same reference that came in as oldParameters.
			return parameters;
		}

		/// <summary>
		/// Each setter returns early, leaving its control untouched, as soon as any file lacks that
		/// option's key. Changing BlankedEntities or InvisibleLayers raises their CheckedChanged
		/// handlers, which update whether ToSpaceEBlankEntity is enabled.
		/// </summary>
		public override void SetOptionsValues (Parameter[] parameters)
		{
			// 読み込んだファイル数が1な場合
			// 読み込んだファイルが複数の場合で、チェックボタン・ラジオボタンの初期化状態をみる
			//   全てのファイルの設定が、すでに主画面にあるパラメータと同じ→その設定を反映
			//   ファイル群で設定が異なる場合、不定状態になる。

			SetPartialColorConversionState(parameters);
			SetConvertSpaceEPolylineState(parameters);
			SetSplitCyclicSurfaceState(parameters);
			SetInvisibleLayersState(parameters);
			SetResurfaceState(parameters);
			SetBlankedEntitiesState(parameters);
			SetToSpaceEBlankEntityState(parameters);
			SetConvertIndependentCurvesState(parameters);
			SetSolidEntitiesState(parameters);
			SetValidationAfterConversionState(parameters);
		}

		/// <summary>
		/// 「コンバート結果全て確認」チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetValidationAfterConversionState(Parameter[] parameters)
		{
			// Both flags start true, and each file can clear only one of them: "False" clears
			// checkedFlag and "True" clears uncheckedFlag. Example: values True, False, True clear
			// both flags, so the box becomes indeterminate; True, True clears only uncheckedFlag,
			// so the box is checked.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				// A file without this key ends the method with the box unchanged, even after
				// earlier files were examined.
				if (parameters[i].Parameters.ContainsKey("ValidationAfterConversion") == true)
				{
					// The cast needs a string value, and the comparison is exact and
					// case-sensitive, so any other value clears neither flag.
					if ((string)parameters[i].
						Parameters["ValidationAfterConversion"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["ValidationAfterConversion"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			// Both flags stay true when the array is empty or no file holds "True" or "False". In
			// that case the checked branch runs first and the unchecked branch below overrides it,
			// so the box ends unchecked.
			if (checkedFlag == true)
			{
				checkBoxValidationAfterConversion.Checked = true;
				// Setting CheckState explicitly is needed because an indeterminate box already
				// reports Checked as true, so the line above would not clear the indeterminate
				// state.
				checkBoxValidationAfterConversion.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxValidationAfterConversion.Checked = false;
				checkBoxValidationAfterConversion.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				// Checked is left alone; an indeterminate box reports Checked as true, and that is
				// what the CheckedChanged handlers read.
				checkBoxValidationAfterConversion.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「部分カラー変換実行」チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetPartialColorConversionState(Parameter[] parameters)
		{
			// Same two-flag scheme as SetValidationAfterConversionState, applied to the
			// PartialColorConversion key and box.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("PartialColorConversion") == true)
				{
					if ((string)parameters[i].
						Parameters["PartialColorConversion"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["PartialColorConversion"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxPartialColorConversion.Checked = true;
				checkBoxPartialColorConversion.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxPartialColorConversion.Checked = false;
				checkBoxPartialColorConversion.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxPartialColorConversion.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「ポリラインを変換する」チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetConvertSpaceEPolylineState(Parameter[] parameters)
		{
			// Same two-flag scheme, applied to the ConvertSpaceEPolyline key and box.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("ConvertSpaceEPolyline") == true)
				{
					if ((string)parameters[i].
						Parameters["ConvertSpaceEPolyline"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["ConvertSpaceEPolyline"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxConvertSpaceEPolyline.Checked = true;
				checkBoxConvertSpaceEPolyline.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxConvertSpaceEPolyline.Checked = false;
				checkBoxConvertSpaceEPolyline.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxConvertSpaceEPolyline.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「スプラインを高次サーフェスに分割して変換する」（3つ目の機能オプション）
		/// チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetSplitCyclicSurfaceState(Parameter[] parameters)
		{
			// Same two-flag scheme, applied to the SplitCyclicSurface key and box.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("SplitCyclicSurface") == true)
				{
					if ((string)parameters[i].
						Parameters["SplitCyclicSurface"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["SplitCyclicSurface"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxSplitCyclicSurface.Checked = true;
				checkBoxSplitCyclicSurface.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxSplitCyclicSurface.Checked = false;
				checkBoxSplitCyclicSurface.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxSplitCyclicSurface.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「ブランクされていないレイヤの中にあるブランクされているエンティティは変換しない」
		/// チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetInvisibleLayersState(Parameter[] parameters)
		{
			// Same two-flag scheme for InvisibleLayers; a change to this box's Checked value fires
			// its handler, which can enable or disable ToSpaceEBlankEntity.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("InvisibleLayers") == true)
				{
					if ((string)parameters[i].
						Parameters["InvisibleLayers"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["InvisibleLayers"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxInvisibleLayers.Checked = true;
				checkBoxInvisibleLayers.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxInvisibleLayers.Checked = false;
				checkBoxInvisibleLayers.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxInvisibleLayers.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「デレゲートアベールを行う」（4つ目の機能オプション）
		/// チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetResurfaceState(Parameter[] parameters)
		{
			// Same two-flag scheme, applied to the Resurface key and box.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("Resurface") == true)
				{
					if ((string)parameters[i].
						Parameters["Resurface"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["Resurface"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxResurface.Checked = true;
				checkBoxResurface.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxResurface.Checked = false;
				checkBoxResurface.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxResurface.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「ブランクされているエンティティを変換する」チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetBlankedEntitiesState(Parameter[] parameters)
		{
			// Same two-flag scheme for BlankedEntities; a change to its Checked value fires
			// checkBoxBlankedEntities_CheckedChanged.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("BlankedEntities") == true)
				{
					if ((string)parameters[i].
						Parameters["BlankedEntities"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["BlankedEntities"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxBlankedEntities.Checked = true;
				checkBoxBlankedEntities.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxBlankedEntities.Checked = false;
				checkBoxBlankedEntities.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxBlankedEntities.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「ブランクされているエンティティを白色をもつレイヤに置く」
		/// チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetToSpaceEBlankEntityState(Parameter[] parameters)
		{
			// Same two-flag scheme; the box's state is set even while it is disabled.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("ToSpaceEBlankEntity") == true)
				{
					if ((string)parameters[i].
						Parameters["ToSpaceEBlankEntity"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["ToSpaceEBlankEntity"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxToSpaceEBlankEntity.Checked = true;
				checkBoxToSpaceEBlankEntity.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxToSpaceEBlankEntity.Checked = false;
				checkBoxToSpaceEBlankEntity.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxToSpaceEBlankEntity.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「スタンドアロン曲線を変換する」チェックボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetConvertIndependentCurvesState(Parameter[] parameters)
		{
			// Same two-flag scheme, applied to the ConvertIndependentCurves key and box.
			bool checkedFlag = true;
			bool uncheckedFlag = true;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("ConvertIndependentCurves") == true)
				{
					if ((string)parameters[i].
						Parameters["ConvertIndependentCurves"] == "False")
					{
						checkedFlag = false;
					}
					if ((string)parameters[i].
						Parameters["ConvertIndependentCurves"] == "True")
					{
						uncheckedFlag = false;
					}
				}
				else
				{
					return;
				}
			}
			if (checkedFlag == true)
			{
				checkBoxConvertIndependentCurves.Checked = true;
				checkBoxConvertIndependentCurves.CheckState = CheckState.Checked;
			}
			if (uncheckedFlag == true)
			{
				checkBoxConvertIndependentCurves.Checked = false;
				checkBoxConvertIndependentCurves.CheckState = CheckState.Unchecked;
			}
			if (checkedFlag == false && uncheckedFlag == false)
			{
				checkBoxConvertIndependentCurves.CheckState = CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// 「ソリッドエンティティ」ラジオボタンの状態を再設定する
		/// </summary>
		/// <param name="parameters">開いた設定ファイル群</param>
		private void SetSolidEntitiesState(Parameter[] parameters)
		{
			// Takes the first file's value, and every later file must match it.
			int solidEntitiesType = 0;
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Parameters.ContainsKey("SolidEntities") == true)
				{
					// A missing key returns at once, so index 0 is always the file that seeds the
					// value.
					if (i == 0)
					{
						// This unboxing cast requires a boxed int, as written by
						// SetParametersValues and UG2MDPParameter.
						solidEntitiesType = (int)parameters[i].
							Parameters["SolidEntities"];
					}
					else
					{
						// Example: Bodies followed by Faces clears both buttons, and
						// SetParametersValues then writes no SolidEntities value for new sets.
						if ((int)parameters[i].Parameters["SolidEntities"] 
							!= solidEntitiesType)
						{
							radioButtonBodyEntities.Checked = false;
							radioButtonFaceEntities.Checked = false;
							return;
						}
					}
				}
				else
				{
					return;
				}
			}
			// Both buttons are cleared before one is set, so a value matching neither member
			// leaves the group empty. An empty array keeps the value at 0 and checks whichever
			// member, if any, equals 0.
			radioButtonBodyEntities.Checked = false;
			radioButtonFaceEntities.Checked = false;
			if (solidEntitiesType == (int)SolidEntitiesType.Bodies)
			{
				radioButtonBodyEntities.Checked = true;
			}
			else if (solidEntitiesType == (int)SolidEntitiesType.Faces)
			{
				radioButtonFaceEntities.Checked = true;
			}
		}

		/// <summary>
		/// 「ブランクされているエンティティを変換する」チェックボタンの状態を再設定する
		/// </summary>
		private void checkBoxBlankedEntities_CheckedChanged(object sender, System.EventArgs e)
		{
			// ToSpaceEBlankEntity is enabled once either box is checked, with an indeterminate box
			// counting as checked. It is disabled only when this box is cleared while
			// InvisibleLayers is also clear.
			if (checkBoxBlankedEntities.Checked == true)
				checkBoxToSpaceEBlankEntity.Enabled = true;
			else if (checkBoxInvisibleLayers.Checked == false)
				checkBoxToSpaceEBlankEntity.Enabled = false;
		}
		/// <summary>
		/// 「ブランクされていないレイヤの中にあるブランクされていない
		/// エンティティは変換しない」
		/// チェックボタンの状態を再設定する
		/// </summary>
		private void checkBoxInvisibleLayers_CheckedChanged(object sender, System.EventArgs e)
		{
			// Mirrors the BlankedEntities handler: clearing this box disables ToSpaceEBlankEntity
			// only if BlankedEntities is clear too.
			if (checkBoxInvisibleLayers.Checked == true)
				checkBoxToSpaceEBlankEntity.Enabled = true;
			else if (checkBoxBlankedEntities.Checked == false)
				checkBoxToSpaceEBlankEntity.Enabled = false;
		}
	}
}
