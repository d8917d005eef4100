/*
 * Defines a translator options dialog with one tab of five check boxes and two radio groups.
 * SetOptionsValues fills the controls from an array of Parameter objects by merging each key
 * across all entries. A check box becomes checked or unchecked when every entry agrees and
 * indeterminate when they differ, and a radio group gets a selection only when every entry holds
 * the same code. SetParametersValues writes the controls back into one Parameter and skips
 * indeterminate boxes and empty radio groups. Flags are stored as the strings "True" and "False",
 * and radio choices as the ints 1 to 3.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MDP2UG
{
    public class MDP2UGOptionDialog : Gui.OptionDialog
    {
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox checkBoxHealing;
        private System.Windows.Forms.CheckBox checkBoxStitch;
        private System.Windows.Forms.CheckBox checkBoxFaceExtraction;
        private System.Windows.Forms.GroupBox groupBoxModel;
        private System.Windows.Forms.RadioButton radioButtonModel3D;
        private System.Windows.Forms.RadioButton radioButtonModelArrange;
        private System.Windows.Forms.RadioButton radioButtonModelBoth;
        private System.Windows.Forms.GroupBox groupBoxBlankedEntity;
        private System.Windows.Forms.RadioButton radioButtonConvertSkip;
        private System.Windows.Forms.RadioButton radioButtonConvertVisible;
        private System.Windows.Forms.CheckBox checkBoxRegenerate;
        private System.Windows.Forms.CheckBox checkBoxPartialColorConversion;
        /// <summary>
        /// Dispose frees this container only when it is non-null, and InitializeComponent here
        /// never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MDP2UGOptionDialog()
        {
            // このメンバコール は Windows フォーム デザイナで必要です。
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDP2UGOptionDialog));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxHealing = new System.Windows.Forms.CheckBox();
            this.checkBoxStitch = new System.Windows.Forms.CheckBox();
            this.checkBoxFaceExtraction = new System.Windows.Forms.CheckBox();
            this.groupBoxModel = new System.Windows.Forms.GroupBox();
            this.radioButtonModel3D = new System.Windows.Forms.RadioButton();
            this.radioButtonModelArrange = new System.Windows.Forms.RadioButton();
            this.radioButtonModelBoth = new System.Windows.Forms.RadioButton();
            this.groupBoxBlankedEntity = new System.Windows.Forms.GroupBox();
            this.radioButtonConvertSkip = new System.Windows.Forms.RadioButton();
            this.radioButtonConvertVisible = new System.Windows.Forms.RadioButton();
            this.checkBoxRegenerate = new System.Windows.Forms.CheckBox();
            this.checkBoxPartialColorConversion = new System.Windows.Forms.CheckBox();
            this.panelButtons.SuspendLayout();
            this.panelTabControl.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxModel.SuspendLayout();
            this.groupBoxBlankedEntity.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSetDefault
            // 
            this.buttonSetDefault.AccessibleDescription = null;
            this.buttonSetDefault.AccessibleName = null;
            resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
            this.buttonSetDefault.BackgroundImage = null;
            this.buttonSetDefault.Font = null;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Font = null;
            // 
            // buttonHelp
            // 
            this.buttonHelp.AccessibleDescription = null;
            this.buttonHelp.AccessibleName = null;
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.BackgroundImage = null;
            this.buttonHelp.Font = null;
            // 
            // buttonDefault
            // 
            this.buttonDefault.AccessibleDescription = null;
            this.buttonDefault.AccessibleName = null;
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.BackgroundImage = null;
            this.buttonDefault.Font = null;
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.Font = null;
            // 
            // buttonSave
            // 
            this.buttonSave.AccessibleDescription = null;
            this.buttonSave.AccessibleName = null;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackgroundImage = null;
            this.buttonSave.Font = null;
            // 
            // panelButtons
            // 
            this.panelButtons.AccessibleDescription = null;
            this.panelButtons.AccessibleName = null;
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BackgroundImage = null;
            this.panelButtons.Font = null;
            // 
            // panelTabControl
            // 
            this.panelTabControl.AccessibleDescription = null;
            this.panelTabControl.AccessibleName = null;
            resources.ApplyResources(this.panelTabControl, "panelTabControl");
            this.panelTabControl.BackgroundImage = null;
            this.panelTabControl.Font = null;
            // 
            // tabControl
            // 
            this.tabControl.AccessibleDescription = null;
            this.tabControl.AccessibleName = null;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BackgroundImage = null;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Font = null;
            resources.ApplyResources(this.contextMenuPreset, "contextMenuPreset");
            // 
            // buttonPreset
            // 
            this.buttonPreset.AccessibleDescription = null;
            this.buttonPreset.AccessibleName = null;
            resources.ApplyResources(this.buttonPreset, "buttonPreset");
            this.buttonPreset.BackgroundImage = null;
            this.buttonPreset.Font = null;
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.checkBoxHealing);
            this.tabPage1.Controls.Add(this.checkBoxStitch);
            this.tabPage1.Controls.Add(this.checkBoxFaceExtraction);
            this.tabPage1.Controls.Add(this.groupBoxModel);
            this.tabPage1.Controls.Add(this.groupBoxBlankedEntity);
            this.tabPage1.Controls.Add(this.checkBoxRegenerate);
            this.tabPage1.Controls.Add(this.checkBoxPartialColorConversion);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            // 
            // checkBoxHealing
            // 
            this.checkBoxHealing.AccessibleDescription = null;
            this.checkBoxHealing.AccessibleName = null;
            resources.ApplyResources(this.checkBoxHealing, "checkBoxHealing");
            this.checkBoxHealing.BackgroundImage = null;
            this.checkBoxHealing.Font = null;
            this.checkBoxHealing.Name = "checkBoxHealing";
            // 
            // checkBoxStitch
            // 
            this.checkBoxStitch.AccessibleDescription = null;
            this.checkBoxStitch.AccessibleName = null;
            resources.ApplyResources(this.checkBoxStitch, "checkBoxStitch");
            this.checkBoxStitch.BackgroundImage = null;
            this.checkBoxStitch.Font = null;
            this.checkBoxStitch.Name = "checkBoxStitch";
            // 
            // checkBoxFaceExtraction
            // 
            this.checkBoxFaceExtraction.AccessibleDescription = null;
            this.checkBoxFaceExtraction.AccessibleName = null;
            resources.ApplyResources(this.checkBoxFaceExtraction, "checkBoxFaceExtraction");
            this.checkBoxFaceExtraction.BackgroundImage = null;
            this.checkBoxFaceExtraction.Font = null;
            this.checkBoxFaceExtraction.Name = "checkBoxFaceExtraction";
            // 
            // groupBoxModel
            // 
            this.groupBoxModel.AccessibleDescription = null;
            this.groupBoxModel.AccessibleName = null;
            resources.ApplyResources(this.groupBoxModel, "groupBoxModel");
            this.groupBoxModel.BackgroundImage = null;
            this.groupBoxModel.Controls.Add(this.radioButtonModel3D);
            this.groupBoxModel.Controls.Add(this.radioButtonModelArrange);
            this.groupBoxModel.Controls.Add(this.radioButtonModelBoth);
            this.groupBoxModel.Font = null;
            this.groupBoxModel.Name = "groupBoxModel";
            this.groupBoxModel.TabStop = false;
            // 
            // radioButtonModel3D
            // 
            this.radioButtonModel3D.AccessibleDescription = null;
            this.radioButtonModel3D.AccessibleName = null;
            resources.ApplyResources(this.radioButtonModel3D, "radioButtonModel3D");
            this.radioButtonModel3D.BackgroundImage = null;
            this.radioButtonModel3D.Font = null;
            this.radioButtonModel3D.Name = "radioButtonModel3D";
            // 
            // radioButtonModelArrange
            // 
            this.radioButtonModelArrange.AccessibleDescription = null;
            this.radioButtonModelArrange.AccessibleName = null;
            resources.ApplyResources(this.radioButtonModelArrange, "radioButtonModelArrange");
            this.radioButtonModelArrange.BackgroundImage = null;
            this.radioButtonModelArrange.Font = null;
            this.radioButtonModelArrange.Name = "radioButtonModelArrange";
            // 
            // radioButtonModelBoth
            // 
            this.radioButtonModelBoth.AccessibleDescription = null;
            this.radioButtonModelBoth.AccessibleName = null;
            resources.ApplyResources(this.radioButtonModelBoth, "radioButtonModelBoth");
            this.radioButtonModelBoth.BackgroundImage = null;
            this.radioButtonModelBoth.Font = null;
            this.radioButtonModelBoth.Name = "radioButtonModelBoth";
            // 
            // groupBoxBlankedEntity
            // 
            this.groupBoxBlankedEntity.AccessibleDescription = null;
            this.groupBoxBlankedEntity.AccessibleName = null;
            resources.ApplyResources(this.groupBoxBlankedEntity, "groupBoxBlankedEntity");
            this.groupBoxBlankedEntity.BackgroundImage = null;
            this.groupBoxBlankedEntity.Controls.Add(this.radioButtonConvertSkip);
            this.groupBoxBlankedEntity.Controls.Add(this.radioButtonConvertVisible);
            this.groupBoxBlankedEntity.Font = null;
            this.groupBoxBlankedEntity.Name = "groupBoxBlankedEntity";
            this.groupBoxBlankedEntity.TabStop = false;
            // 
            // radioButtonConvertSkip
            // 
            this.radioButtonConvertSkip.AccessibleDescription = null;
            this.radioButtonConvertSkip.AccessibleName = null;
            resources.ApplyResources(this.radioButtonConvertSkip, "radioButtonConvertSkip");
            this.radioButtonConvertSkip.BackgroundImage = null;
            this.radioButtonConvertSkip.Font = null;
            this.radioButtonConvertSkip.Name = "radioButtonConvertSkip";
            // 
            // radioButtonConvertVisible
            // 
            this.radioButtonConvertVisible.AccessibleDescription = null;
            this.radioButtonConvertVisible.AccessibleName = null;
            resources.ApplyResources(this.radioButtonConvertVisible, "radioButtonConvertVisible");
            this.radioButtonConvertVisible.BackgroundImage = null;
            this.radioButtonConvertVisible.Font = null;
            this.radioButtonConvertVisible.Name = "radioButtonConvertVisible";
            // 
            // checkBoxRegenerate
            // 
            this.checkBoxRegenerate.AccessibleDescription = null;
            this.checkBoxRegenerate.AccessibleName = null;
            resources.ApplyResources(this.checkBoxRegenerate, "checkBoxRegenerate");
            this.checkBoxRegenerate.BackgroundImage = null;
            this.checkBoxRegenerate.Font = null;
            this.checkBoxRegenerate.Name = "checkBoxRegenerate";
            // 
            // checkBoxPartialColorConversion
            // 
            this.checkBoxPartialColorConversion.AccessibleDescription = null;
            this.checkBoxPartialColorConversion.AccessibleName = null;
            resources.ApplyResources(this.checkBoxPartialColorConversion, "checkBoxPartialColorConversion");
            this.checkBoxPartialColorConversion.BackgroundImage = null;
            this.checkBoxPartialColorConversion.Font = null;
            this.checkBoxPartialColorConversion.Name = "checkBoxPartialColorConversion";
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "MDP2UGOptionDialog";
            this.panelButtons.ResumeLayout(false);
            this.panelTabControl.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBoxModel.ResumeLayout(false);
            this.groupBoxBlankedEntity.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds a new Parameter named name when oldParameters is null; otherwise it updates
        /// oldParameters in place. Key names and codes written here must match the ones read back
        /// by the Set…State helpers below.
        /// </summary>
        public override Gui.Translator.Parameter SetParametersValues(
            string name,
            Gui.Translator.Parameter oldParameters)
        {
            Gui.Translator.Parameter parameters = oldParameters;
            // In the new-object branch, a value is only ever added, so a control with no definite
            // value leaves its key absent.
            if (oldParameters == null)
            {
                parameters = new Gui.Translator.Parameter(name);
                // Empties whatever the constructor put in the collection, so it holds only the
                // keys added below.
                parameters.Parameters.Clear();

                // Indeterminate means the merged entries disagreed, so no value is recorded for
                // that option.
                if (this.checkBoxPartialColorConversion.CheckState != CheckState.Indeterminate)
                    parameters.Parameters.Add("PartialColorConversion", this.checkBoxPartialColorConversion.Checked.ToString());

                // The key is SolidExtraction but the control is checkBoxFaceExtraction;
                // SetSolidExtractionState reads the same pairing.
                if (this.checkBoxFaceExtraction.CheckState != CheckState.Indeterminate)
                    parameters.Parameters.Add("SolidExtraction", this.checkBoxFaceExtraction.Checked.ToString());

                if (this.checkBoxHealing.CheckState != CheckState.Indeterminate)
                    parameters.Parameters.Add("Healing", this.checkBoxHealing.Checked.ToString());

                if (this.checkBoxRegenerate.CheckState != CheckState.Indeterminate)
                    parameters.Parameters.Add("Regenerate2DTrimcurve", this.checkBoxRegenerate.Checked.ToString());

                if (this.checkBoxStitch.CheckState != CheckState.Indeterminate)
                    parameters.Parameters.Add("Stitch", this.checkBoxStitch.Checked.ToString());

                // BlankedEntity uses 1 for visible and 2 for skip. If neither button is checked,
                // as after a mixed merge, no key is added.
                if (this.radioButtonConvertVisible.Checked)
                    parameters.Parameters.Add("BlankedEntity", 1);
                else if (this.radioButtonConvertSkip.Checked)
                    parameters.Parameters.Add("BlankedEntity", 2);

                // Model uses 1 for both, 2 for arrange and 3 for 3D. These codes are decoded by
                // SetModelState.
                if (this.radioButtonModelBoth.Checked)
                    parameters.Parameters.Add("Model", 1);
                else if (this.radioButtonModelArrange.Checked)
                    parameters.Parameters.Add("Model", 2);
                else if (this.radioButtonModel3D.Checked)
                    parameters.Parameters.Add("Model", 3);
            }
            else
            {
                // The value stored in oldParameters is left as it was when the box is
                // indeterminate, so mixed settings are not overwritten by one choice.
                if (this.checkBoxPartialColorConversion.CheckState != CheckState.Indeterminate)
                    parameters.Parameters["PartialColorConversion"] = this.checkBoxPartialColorConversion.Checked.ToString();

                if (this.checkBoxFaceExtraction.CheckState != CheckState.Indeterminate)
                    parameters.Parameters["SolidExtraction"] = this.checkBoxFaceExtraction.Checked.ToString();

                if (this.checkBoxHealing.CheckState != CheckState.Indeterminate)
                    parameters.Parameters["Healing"] = this.checkBoxHealing.Checked.ToString();

                if (this.checkBoxRegenerate.CheckState != CheckState.Indeterminate)
                    parameters.Parameters["Regenerate2DTrimcurve"] = this.checkBoxRegenerate.Checked.ToString();

                if (this.checkBoxStitch.CheckState != CheckState.Indeterminate)
                    parameters.Parameters["Stitch"] = this.checkBoxStitch.Checked.ToString();

                // With no button checked, the existing BlankedEntity value stays unchanged.
                if (this.radioButtonConvertVisible.Checked)
                    parameters.Parameters["BlankedEntity"] = 1;
                else if (this.radioButtonConvertSkip.Checked)
                    parameters.Parameters["BlankedEntity"] = 2;

                if (this.radioButtonModelBoth.Checked)
                    parameters.Parameters["Model"] = 1;
                else if (this.radioButtonModelArrange.Checked)
                    parameters.Parameters["Model"] = 2;
                else if (this.radioButtonModel3D.Checked)
                    parameters.Parameters["Model"] = 3;
            }

            // This is either the new object or the same instance passed in, now modified.
            return parameters;
        }

        /// <summary>
        /// Update all controls according to last parameters used.
        /// </summary>
        /// <param name="parameters">last parameters used</param>
        public override void SetOptionsValues(Gui.Translator.Parameter[] parameters)
        {
            // Each helper reads only its own key and changes only its own controls. A helper
            // leaves its controls untouched when any entry lacks the key, so the order of these
            // calls does not matter.
            SetSolidExtractionState(parameters);
            SetPartialColorConversionState(parameters);
            SetHealingState(parameters);
            SetRegenerate2DTrimcurveState(parameters);
            SetStitchState(parameters);
            SetBlankedEntityState(parameters);
            SetModelState(parameters);
        }

        /// <summary>
        /// Merges SolidExtraction into checkBoxFaceExtraction. For example, ["True","True"] checks
        /// the box, ["False","False"] unchecks it, and ["True","False"] clears both flags and makes
        /// it indeterminate. Values other than "True" or "False" clear neither flag.
        /// </summary>
        private void SetSolidExtractionState(Gui.Translator.Parameter[] parameters)
        {
            bool isTrueAll = true;
            bool isFalseAll = true;

            for (int p = 0; p < parameters.Length; p++)
            {
                // Returns on the first entry without the key. No control has been changed yet,
                // because all updates happen after the loop.
                if (parameters[p].Parameters.ContainsKey("SolidExtraction"))
                {
                    // The cast requires a string value, which is what SetParametersValues stores
                    // via bool.ToString().
                    if ((string)parameters[p].Parameters["SolidExtraction"] == "False")
                        isTrueAll = false;
                    if ((string)parameters[p].Parameters["SolidExtraction"] == "True")
                        isFalseAll = false;
                }
                else
                {
                    return;
                }
            }

            if (isTrueAll)
            {
                this.checkBoxFaceExtraction.Checked = true;
                this.checkBoxFaceExtraction.CheckState = CheckState.Checked;
            }
            // This is not an else branch. For an empty array both flags stay true, so the box is
            // first checked and then ends unchecked.
            if (isFalseAll)
            {
                this.checkBoxFaceExtraction.Checked = false;
                this.checkBoxFaceExtraction.CheckState = CheckState.Unchecked;
            }

            // Only the state is set here; Checked follows from CheckState in WinForms.
            if (!isTrueAll && !isFalseAll)
            {
                this.checkBoxFaceExtraction.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Uses the same merge as SetSolidExtractionState, for the PartialColorConversion key and
        /// checkBoxPartialColorConversion.
        /// </summary>
        private void SetPartialColorConversionState(Gui.Translator.Parameter[] parameters)
        {
            bool isTrueAll = true;
            bool isFalseAll = true;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("PartialColorConversion"))
                {
                    if ((string)parameters[p].Parameters["PartialColorConversion"] == "False")
                        isTrueAll = false;
                    if ((string)parameters[p].Parameters["PartialColorConversion"] == "True")
                        isFalseAll = false;
                }
                else
                {
                    return;
                }
            }

            if (isTrueAll)
            {
                this.checkBoxPartialColorConversion.Checked = true;
                this.checkBoxPartialColorConversion.CheckState = CheckState.Checked;
            }
            if (isFalseAll)
            {
                this.checkBoxPartialColorConversion.Checked = false;
                this.checkBoxPartialColorConversion.CheckState = CheckState.Unchecked;
            }

            if (!isTrueAll && !isFalseAll)
            {
                this.checkBoxPartialColorConversion.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Uses the same merge as SetSolidExtractionState, for the Healing key and checkBoxHealing.
        /// </summary>
        private void SetHealingState(Gui.Translator.Parameter[] parameters)
        {
            bool isTrueAll = true;
            bool isFalseAll = true;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("Healing"))
                {
                    if ((string)parameters[p].Parameters["Healing"] == "False")
                        isTrueAll = false;
                    if ((string)parameters[p].Parameters["Healing"] == "True")
                        isFalseAll = false;
                }
                else
                {
                    return;
                }
            }

            if (isTrueAll)
            {
                this.checkBoxHealing.Checked = true;
                this.checkBoxHealing.CheckState = CheckState.Checked;
            }
            if (isFalseAll)
            {
                this.checkBoxHealing.Checked = false;
                this.checkBoxHealing.CheckState = CheckState.Unchecked;
            }

            if (!isTrueAll && !isFalseAll)
            {
                this.checkBoxHealing.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Uses the same merge as SetSolidExtractionState; the key is Regenerate2DTrimcurve but the
        /// control is checkBoxRegenerate.
        /// </summary>
        private void SetRegenerate2DTrimcurveState(Gui.Translator.Parameter[] parameters)
        {
            bool isTrueAll = true;
            bool isFalseAll = true;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("Regenerate2DTrimcurve"))
                {
                    if ((string)parameters[p].Parameters["Regenerate2DTrimcurve"] == "False")
                        isTrueAll = false;
                    if ((string)parameters[p].Parameters["Regenerate2DTrimcurve"] == "True")
                        isFalseAll = false;
                }
                else
                {
                    return;
                }
            }

            if (isTrueAll)
            {
                this.checkBoxRegenerate.Checked = true;
                this.checkBoxRegenerate.CheckState = CheckState.Checked;
            }
            if (isFalseAll)
            {
                this.checkBoxRegenerate.Checked = false;
                this.checkBoxRegenerate.CheckState = CheckState.Unchecked;
            }

            if (!isTrueAll && !isFalseAll)
            {
                this.checkBoxRegenerate.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Uses the same merge as SetSolidExtractionState, for the Stitch key and checkBoxStitch.
        /// </summary>
        private void SetStitchState(Gui.Translator.Parameter[] parameters)
        {
            bool isTrueAll = true;
            bool isFalseAll = true;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("Stitch"))
                {
                    if ((string)parameters[p].Parameters["Stitch"] == "False")
                        isTrueAll = false;
                    if ((string)parameters[p].Parameters["Stitch"] == "True")
                        isFalseAll = false;
                }
                else
                {
                    return;
                }
            }

            if (isTrueAll)
            {
                this.checkBoxStitch.Checked = true;
                this.checkBoxStitch.CheckState = CheckState.Checked;
            }
            if (isFalseAll)
            {
                this.checkBoxStitch.Checked = false;
                this.checkBoxStitch.CheckState = CheckState.Unchecked;
            }

            if (!isTrueAll && !isFalseAll)
            {
                this.checkBoxStitch.CheckState = CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Entry 0 supplies the reference code and every later entry must match it. For example,
        /// [2,2] selects the arrange button, while [1,3] clears all three buttons. An empty array
        /// keeps compareValue at 0 and ends with nothing selected.
        /// </summary>
        private void SetModelState(Gui.Translator.Parameter[] parameters)
        {
            int compareValue = 0;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("Model"))
                {
                    // Only index 0 sets the reference, which is why a missing key at index 0
                    // returns before any comparison.
                    if (p == 0)
                    {
                        // The value must be a boxed int, as SetParametersValues writes it, or the
                        // cast throws InvalidCastException.
                        compareValue = (int)parameters[p].Parameters["Model"];
                        continue;
                    }

                    if ((int)parameters[p].Parameters["Model"] == compareValue)
                    {
                        continue;
                    }

                    // Clearing every button leaves the group empty, and SetParametersValues then
                    // writes no Model value.
                    this.radioButtonModelBoth.Checked = false;
                    this.radioButtonModelArrange.Checked = false;
                    this.radioButtonModel3D.Checked = false;

                    return;
                }
                else
                {
                    // A missing key leaves the radio buttons as they were.
                    return;
                }
            }

            // Clears the group first so that a code outside 1 to 3 leaves no button selected.
            this.radioButtonModelBoth.Checked = false;
            this.radioButtonModelArrange.Checked = false;
            this.radioButtonModel3D.Checked = false;

            if (compareValue == 1)
                this.radioButtonModelBoth.Checked = true;
            else if (compareValue == 2)
                this.radioButtonModelArrange.Checked = true;
            else if (compareValue == 3)
                this.radioButtonModel3D.Checked = true;
        }

        /// <summary>
        /// Uses the same first-entry comparison as SetModelState, for BlankedEntity: 1 selects the
        /// visible button and 2 the skip button. A mismatch or an empty array leaves both buttons
        /// cleared.
        /// </summary>
        private void SetBlankedEntityState(Gui.Translator.Parameter[] parameters)
        {
            int compareValue = 0;

            for (int p = 0; p < parameters.Length; p++)
            {
                if (parameters[p].Parameters.ContainsKey("BlankedEntity"))
                {
                    if (p == 0)
                    {
                        compareValue = (int)parameters[p].Parameters["BlankedEntity"];
                        continue;
                    }

                    if ((int)parameters[p].Parameters["BlankedEntity"] == compareValue)
                    {
                        continue;
                    }

                    this.radioButtonConvertVisible.Checked = false;
                    this.radioButtonConvertSkip.Checked = false;
                    return;
                }
                else
                {
                    // Entries after a missing key are never examined, and the buttons stay
                    // unchanged.
                    return;
                }
            }

            // Both buttons are reset before applying the agreed code, so any code other than 1 or
            // 2 leaves neither checked.
            this.radioButtonConvertVisible.Checked = false;
            this.radioButtonConvertSkip.Checked = false;

            if (compareValue == 1)
                this.radioButtonConvertVisible.Checked = true;
            else if (compareValue == 2)
                this.radioButtonConvertSkip.Checked = true;
        }
    }
}
