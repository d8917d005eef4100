/*
 * Specializes the shared AboutDialog: it reapplies localized resources to the inherited translator
 * labels and to the form itself, and Dispose releases the designer container before the base
 * dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Gui;

namespace UG2MDP
{
	/// <summary>
	/// Summary description for UG2MDPAboutDialog.
	/// </summary>
	public class UG2MDPAboutDialog : AboutDialog
	{
		private System.ComponentModel.IContainer components;

		public UG2MDPAboutDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(UG2MDPAboutDialog));
			this.SuspendLayout();
			// 
			// labelTranslator
			// 
			resources.ApplyResources(this.labelTranslator, "labelTranslator");
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			// 
			// UG2MDPAboutDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "UG2MDPAboutDialog";
			this.ResumeLayout(false);

		}
		#endregion 
	}
}
