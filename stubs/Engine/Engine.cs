// Stand-in for the translation engine (trl.exe), a host program that cannot be had here.
// Arguments: batch file, input file, output file, log file. It reads the batch file's
// "key = value;" lines, prints what it does, and writes the output file as plain text naming
// the input, the type_name and the settings it read; with "logfile = 1" it writes the log too.
// When the input cannot be read it prints why and exits with 1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Engine
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 4)
			{
				Console.WriteLine("usage: trl <batch file> <input file> <output file> <log file>");
				return 2;
			}
			StringBuilder log = new StringBuilder();
			Dictionary<string, string> settings = new Dictionary<string, string>();
			int result = 0;
			try
			{
				settings = ReadBatchFile(args[0]);
				Report(log, "Batch file: " + args[0]);
				Report(log, "Reading " + args[1]);
				byte[] input = File.ReadAllBytes(args[1]);
				StringBuilder output = new StringBuilder();
				output.AppendLine("input = " + args[1] + " (" + input.Length + " bytes)");
				foreach (KeyValuePair<string, string> setting in settings)
				{
					output.AppendLine(setting.Key + " = " + setting.Value);
				}
				File.WriteAllText(args[2], output.ToString());
				Report(log, "Written " + args[2]);
			}
			catch (Exception ex)
			{
				Report(log, "Error: " + ex.Message);
				result = 1;
			}
			string logFile;
			if (settings.TryGetValue("logfile", out logFile) && logFile == "1")
			{
				File.WriteAllText(args[3], log.ToString());
			}
			return result;
		}

		private static void Report(StringBuilder log, string line)
		{
			Console.WriteLine(line);
			log.AppendLine(line);
		}

		/// <summary>
		/// Lines "key = value;" become settings, quotes taken off; section lines such as
		/// "std_param:" are skipped.
		/// </summary>
		private static Dictionary<string, string> ReadBatchFile(string batchFile)
		{
			Dictionary<string, string> settings = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(batchFile))
			{
				int equals = line.IndexOf('=');
				if (equals < 0)
				{
					continue;
				}
				string value = line.Substring(equals + 1).Trim().TrimEnd(';').Trim().Trim('"');
				settings[line.Substring(0, equals).Trim()] = value;
			}
			return settings;
		}
	}
}
