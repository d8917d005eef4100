/*
 * Per-file output settings for translation to MDP: save format, file form, a version index and an
 * output folder. The copy constructor copies all five instance fields, so a row can get settings
 * of its own from a default.
 */
using System;

namespace Gui.Translator.ToMdp
{
	public enum ESaveType
	{
		None,
		Mdp,
		Mdz,
		Sat,
		Sab,
		Ascii
	}

	public enum EFileType
	{
		None,
		ASCII,
		Binary
	}

	/// <summary>
	/// Output settings of one file translated to MDP.
	/// </summary>
	[Serializable]
	public class ToMdpConfig
	{
		/// <summary>
		/// AcisVersion is a position in this array, so reordering it changes what a saved index
		/// means.
		/// </summary>
		public static readonly string[] AcisVersions = { "ACIS 7.0", "ACIS 8.0", "ACIS 10.0", "ACIS 11.0", "ACIS 12.0", "ACIS 13.0", "ACIS 14.0", "ACIS 15.0", "ACIS 16.0" };

		/// <summary>
		/// An index into AcisVersions.
		/// </summary>
		public int AcisVersion = 0;
		public EFileType FileType = EFileType.Binary;
		public ESaveType SaveType = ESaveType.Mdp;
		public int SpaceEVersion = 0;
		public string OutputPath = "";

		public ToMdpConfig()
		{
		}

		public ToMdpConfig(ToMdpConfig cnf)
		{
			AcisVersion = cnf.AcisVersion;
			FileType = cnf.FileType;
			SaveType = cnf.SaveType;
			SpaceEVersion = cnf.SpaceEVersion;
			OutputPath = cnf.OutputPath;
		}
	}
}
