using Gui.Translator;

namespace Gui.Utils
{
	/// <summary>
	/// One file of the list: its names, output settings, conversion options and status.
	/// </summary>
	public class FileNode
	{
		public string InputFileName;
		public string InputFileNameShort;
		public string InputFilePath;
		public string OutputFileName;
		public string OutputFileNameShort;
		public string OutputFilePath;
		public string LogFileName;
		public EConversionStatus ConversionStatus = EConversionStatus.NotYetConverted;

		/// <summary>
		/// A ToMdpConfig or a FromMdpConfig, after the translator's direction.
		/// </summary>
		public object CnfData;
		public Parameter PrmData;

		public FileNode(object cnfData, Parameter prmData)
		{
			CnfData = cnfData;
			PrmData = prmData;
		}
	}
}
