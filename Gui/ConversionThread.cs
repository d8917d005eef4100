using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gui.Utils;

namespace Gui
{
	public delegate void ConversionComplete();
	public delegate void ConversionAborted();
	public delegate void ProcessOutput(string txt);

	/// <summary>
	/// Converts the rows that are not yet converted, one after another, on a thread of its own:
	/// for each, the main form writes the batch file and the engine runs with it.
	/// </summary>
	public class ConversionThread
	{
		private ArrayList files;
		private string translatorFileName;
		private ConversionComplete conversionComplete;
		private ConversionAborted conversionAborted;
		private ProcessOutput processOutput;
		private MainForm mainForm;
		private Thread thread;
		private Process engine;
		private volatile bool stopped = false;

		public ConversionThread(ArrayList files, string translatorFileName, ConversionComplete conversionComplete,
			ConversionAborted conversionAborted, ProcessOutput processOutput, MainForm mainForm)
		{
			this.files = files;
			this.translatorFileName = translatorFileName;
			this.conversionComplete = conversionComplete;
			this.conversionAborted = conversionAborted;
			this.processOutput = processOutput;
			this.mainForm = mainForm;
		}

		public void StartConversionThread()
		{
			thread = new Thread(new ThreadStart(Run));
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops the running engine; the thread then converts no further row. It does not wait
		/// for the thread, so it may be called from the thread itself and from the form's thread.
		/// </summary>
		public void StopConversionThread()
		{
			stopped = true;
			lock (this)
			{
				if (engine != null && !engine.HasExited)
				{
					// The engine may end between the check and the kill; it is stopped either way.
					try
					{
						engine.Kill();
					}
					catch (System.ComponentModel.Win32Exception) {}
					catch (System.InvalidOperationException) {}
				}
			}
		}

		private void Run()
		{
			bool simpleWin = mainForm.TranslatorCnf.SimpleWin;
			if (simpleWin)
			{
				mainForm.ShowProgressBarCallback();
			}
			for (int i = 0; i < files.Count && !stopped; i++)
			{
				FileNodeListViewItem fileItem = (FileNodeListViewItem)files[i];
				if (fileItem.FileNode.ConversionStatus != EConversionStatus.NotYetConverted)
				{
					continue;
				}
				if (simpleWin)
				{
					int count = i + 1;
					mainForm.Invoke(new MethodInvoker(delegate
					{
						mainForm.SimpleDisplay.textBoxFileName.Text = fileItem.FileNode.InputFileName;
						mainForm.SimpleDisplay.labelCounter.Text = count + " / " + files.Count;
						mainForm.SimpleDisplay.progressBar.Maximum = files.Count;
						mainForm.SimpleDisplay.progressBar.Value = count - 1;
					}));
				}
				SetStatus(fileItem, EConversionStatus.Converting);
				EConversionStatus status = Convert(fileItem);
				SetStatus(fileItem, stopped ? EConversionStatus.NotYetConverted : status);
			}
			if (simpleWin)
			{
				mainForm.HideProgressBarCallback();
			}
			if (stopped)
			{
				conversionAborted();
			}
			else
			{
				conversionComplete();
			}
		}

		private EConversionStatus Convert(FileNodeListViewItem fileItem)
		{
			string batchFileName = mainForm.CreateBatchFile(fileItem);
			Process process = new Process();
			process.StartInfo.FileName = Path.Combine(Application.StartupPath, translatorFileName);
			process.StartInfo.Arguments = "\"" + batchFileName + "\" \"" + fileItem.FileNode.InputFileName + "\" \"" +
				fileItem.FileNode.OutputFileName + "\" \"" + fileItem.FileNode.LogFileName + "\"";
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.CreateNoWindow = true;
			lock (this)
			{
				if (stopped)
				{
					return EConversionStatus.NotYetConverted;
				}
				try
				{
					process.Start();
				}
				catch (System.ComponentModel.Win32Exception ex)
				{
					processOutput(process.StartInfo.FileName + ": " + ex.Message);
					return EConversionStatus.Failed;
				}
				engine = process;
			}
			string line;
			while ((line = process.StandardOutput.ReadLine()) != null)
			{
				processOutput(line);
			}
			process.WaitForExit();
			return process.ExitCode == 0 ? EConversionStatus.Converted : EConversionStatus.Failed;
		}

		private void SetStatus(FileNodeListViewItem fileItem, EConversionStatus status)
		{
			mainForm.Invoke(new MethodInvoker(delegate { fileItem.ChangeConversionStatus(status); }));
		}
	}
}
