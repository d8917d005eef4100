using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the forms on one thread of their own with a message loop, as a program does, and
	/// answers the modal windows that a call opens.
	/// </summary>
	public static class Ui
	{
		static Control marshal = Start();

		static Control Start()
		{
			Control control = null;
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread thread = new Thread(delegate()
			{
				control = new Control();
				control.CreateControl();
				ready.Set();
				// File > Exit ends the loop through Application.Exit; the next test needs it again.
				while (true)
				{
					Application.Run();
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
			return control;
		}

		public static T Run<T>(Func<T> f)
		{
			return (T)marshal.Invoke(f);
		}

		public static void Run(Action a)
		{
			marshal.Invoke(a);
		}

		/// <summary>
		/// Starts the call, hands each modal window it opens to the next answer, in order, and
		/// waits for the call to end.
		/// </summary>
		public static void WithModals(Action call, params Action<Form>[] answers)
		{
			IAsyncResult result = Begin(call);
			Form last = null;
			foreach (Action<Form> answer in answers)
			{
				Form modal = NextModal(last);
				last = modal;
				Run(delegate { answer(modal); });
			}
			End(result);
		}

		public static IAsyncResult Begin(Action call)
		{
			return marshal.BeginInvoke(call);
		}

		/// <summary>
		/// The modal window on top, once it is another than the one given.
		/// </summary>
		public static Form NextModal(Form previous)
		{
			return WaitFor(delegate
			{
				// A closed window counts once its ShowDialog has returned to the code that opened it.
				if (previous != null && !previous.Visible && previous.Modal)
					return null;
				Form f = TopModal();
				return f != previous ? f : null;
			});
		}

		/// <summary>
		/// Waits until the window is closed and its ShowDialog has returned.
		/// </summary>
		public static void Closed(Form form)
		{
			WaitFor(delegate { return form.Visible || form.Modal ? null : form; });
		}

		public static void End(IAsyncResult result)
		{
			WaitFor(delegate { return result.IsCompleted ? marshal : null; });
			marshal.EndInvoke(result);
		}

		public static T WaitFor<T>(Func<T> found) where T : class
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (DateTime.Now < end)
			{
				T t = Run(found);
				if (t != null)
				{
					return t;
				}
				Thread.Sleep(50);
			}
			throw new TimeoutException("open windows: " + Run(delegate
			{
				string open = "";
				foreach (Form f in Application.OpenForms) open += f.GetType().Name + (f.Modal ? " modal" : "") + (f.Visible ? " visible" : "") + "; ";
				return open;
			}));
		}

		public static Form TopModal()
		{
			Form top = null;
			foreach (Form f in Application.OpenForms)
			{
				if (f.Modal && f.Visible)
				{
					top = f;
				}
			}
			return top;
		}

		public static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (fi != null)
				{
					return fi.GetValue(o);
				}
			}
			throw new MissingFieldException(name);
		}

		public static void Click(object o, string menuItemName)
		{
			((MenuItem)Field(o, menuItemName)).PerformClick();
		}
	}
}
