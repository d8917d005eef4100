using System;

namespace Gui.Translator.FromMdp
{
	/// <summary>
	/// Output settings of one file translated from MDP.
	/// </summary>
	[Serializable]
	public class FromMdpConfig
	{
		public static readonly string[] Extensions = { ".prt", ".x_t", ".x_b" };

		/// <summary>
		/// An index into Extensions.
		/// </summary>
		public int Extension = 0;
	}
}
