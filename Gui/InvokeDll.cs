using System;
using System.Windows.Forms;

namespace Gui
{
	/// <summary>
	/// The focus and edit-message calls that the forms make, done through Windows Forms, so
	/// that they also work where user32 is not there.
	/// </summary>
	public class InvokeDll
	{
		public const int EM_REPLACESEL = 0x00C2;

		/// <summary>
		/// The handle of the control that has the focus, or IntPtr.Zero.
		/// </summary>
		public static IntPtr GetFocus()
		{
			foreach (Form form in Application.OpenForms)
			{
				Control focused = FindFocused(form);
				if (focused != null)
				{
					return focused.Handle;
				}
			}
			return IntPtr.Zero;
		}

		private static Control FindFocused(Control control)
		{
			if (control.Focused)
			{
				return control;
			}
			foreach (Control child in control.Controls)
			{
				Control focused = FindFocused(child);
				if (focused != null)
				{
					return focused;
				}
			}
			return null;
		}

		/// <summary>
		/// EM_REPLACESEL replaces the selection of the text box behind the handle with the text,
		/// on that text box's own thread. Other messages and handles do nothing.
		/// </summary>
		public static int SendMessageString(IntPtr hWnd, uint msg, int wParam, string lParam)
		{
			TextBoxBase textBox = Control.FromHandle(hWnd) as TextBoxBase;
			if (msg != EM_REPLACESEL || textBox == null)
			{
				return 0;
			}
			if (textBox.InvokeRequired)
			{
				textBox.Invoke(new MethodInvoker(delegate { textBox.SelectedText = lParam; }));
			}
			else
			{
				textBox.SelectedText = lParam;
			}
			return 1;
		}
	}
}
