using System;
using Gui.Translator;

namespace MDP2UG
{
	/// <summary>
	/// Defaults for a new settings file. Booleans must be the exact strings "True"/"False" the
	/// option dialog compares against; BlankedEntity (1 visible, 2 skip) and Model (1 both,
	/// 2 arrange, 3 3D) are ints.
	/// </summary>
	[Serializable]
	public class MDP2UGParameter : Parameter
	{
		public MDP2UGParameter(string name) : base(name)
		{
			Parameters.Add("PartialColorConversion", "False");
			Parameters.Add("SolidExtraction", "False");
			Parameters.Add("Healing", "True");
			Parameters.Add("Regenerate2DTrimcurve", "False");
			Parameters.Add("Stitch", "True");
			Parameters.Add("BlankedEntity", 2);
			Parameters.Add("Model", 1);
		}
	}
}
